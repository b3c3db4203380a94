/*
 * Wires a yes/no view to one property of a site model object through reflection. The constructor
 * reads the value, parses it as an int for the view, copies the edit permission and caption, and
 * writes each change from the view back to the object.
 */
using ManageProject.Helpers;
using ValroRo.SiteModel;

namespace ManageProject.Editors.UI.BoolEditor
{
    /// <summary>
    /// Edits a yes/no property kept as the int 1 or 0; anything else shows as no.
    /// </summary>
    public class BoolEditorController : BaseEditorController
    {
        public BoolEditorController(BaseXMLClass _obj, string _propertyName)
        {
            view = new boolEditorView();
            int value = 0;
            object obj = ReflectionHelper.GetValueOfProperty(_obj, _propertyName);
            if (obj != null)
            {
                // A value that doesn't parse leaves value at 0. For example, "yes" shows as no.
                int.TryParse(obj.ToString(), out value);
            }
            (view as IBoolEditorView).Value = value;
            view.AllowEdit = ReflectionHelper.GetPropertyallowEdit(_obj, _propertyName);
            view.Caption = ReflectionHelper.GetPropertyCaption(_obj, _propertyName);
            view.propertyValueChanged += (sender, e) =>
                {
                    ReflectionHelper.ChangeObjectProperty(_obj, _propertyName, e.NewValue);
                };
        }
    }
}
