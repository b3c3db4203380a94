/*
 * Binds an integer editor view to one property, showing its value parsed as an int and writing
 * each change from the view back to that property.
 */
using ManageProject.Helpers;
using ValroRo.SiteModel;

namespace ManageProject.Editors.UI.IntegerEditor
{
    public class IntEditorController : BaseEditorController
    {
        public IntEditorController(BaseXMLClass _obj, string _propertyName, int _min, int _max)
        {
            view = new intEditorView();
            view.Caption = ReflectionHelper.GetPropertyCaption(_obj, _propertyName);
            // Text that is not a whole number in int range, such as "12.5" or "3000000000", also
            // leaves 0.
            int value = 0;
            // A null property value fails TryParse and shows as 0 too.
            int.TryParse(ReflectionHelper.GetValueOfProperty(_obj, _propertyName)?.ToString(), out value); 
            (view as IIntEditorView).Value = value;
            view.propertyValueChanged += (sender, e) =>
                {
                    ReflectionHelper.ChangeObjectProperty(_obj, _propertyName, e.NewValue);
                };
        }
    }
}
