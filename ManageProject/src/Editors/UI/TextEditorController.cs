/*
 * Binds a plain text editor view to one property. It shows an empty string for null, takes its
 * edit permission from the property, and writes each change back unchanged.
 */
using System;
using ManageProject.Helpers;
using ValroRo.SiteModel;

namespace ManageProject.Editors.UI
{
    public class TextEditorController : BaseEditorController
    {
        public TextEditorController(BaseXMLClass _obj, string _propertyName)
        {
            view = new textEditorView();
            string value = "";
            if (ReflectionHelper.GetValueOfProperty(_obj, _propertyName) != null)
            {
                value = ReflectionHelper.GetValueOfProperty(_obj, _propertyName).ToString();
            }
            try
            {
                (view as ITextEditorView).AllowEdit = ReflectionHelper.GetPropertyallowEdit(_obj, _propertyName);
            }
            catch (Exception)
            {
            }
            (view as ITextEditorView).Value = value;
            view.Caption = ReflectionHelper.GetPropertyCaption(_obj, _propertyName);
            view.propertyValueChanged += (sender, e) => 
            {
                ReflectionHelper.ChangeObjectProperty(_obj, _propertyName, e.NewValue);
            };
        }
    }
}
