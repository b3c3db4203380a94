/*
 * Binds one property of a BaseXMLClass object to a password view. The constructor reads the value
 * and caption through ReflectionHelper; a null value is shown as empty text.
 */
using System;
using ValroRo.SiteModel;
using ManageProject.Helpers;

namespace ManageProject.Editors.UI.PasswordEditor
{
    public class PasswordEditorController : BaseEditorController
    {
        public PasswordEditorController(BaseXMLClass _obj, string _propertyName)
        {
            view = new PasswordEditorView();
            string propertyValue = "";
            if (ReflectionHelper.GetValueOfProperty(_obj, _propertyName) != null)
            {
                propertyValue = ReflectionHelper.GetValueOfProperty(_obj, _propertyName).ToString();
            }
            (view as IPasswordEditorView).Value = propertyValue;
            view.Caption = ReflectionHelper.GetPropertyCaption(_obj, _propertyName);
            // Each value the view raises is written straight back to the same property of _obj, so
            // the object changes as the user edits, with no separate save step.
            view.propertyValueChanged += new EventHandler<ChangePropertyValueEventArgs>((sender, e) =>
            {
                ReflectionHelper.ChangeObjectProperty(_obj, _propertyName, e.NewValue);
            });
        }

    }
}
