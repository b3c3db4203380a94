/*
 * Binds a date editor view to one property of a site model object. The stored value's text is
 * parsed with DateTime.TryParse, and every change from the view is written back unchanged to the
 * same property.
 */
using System;
using ManageProject.Helpers;
using ValroRo.SiteModel;

namespace ManageProject.Editors.UI.DateEditor
{
    public class DateEditorController : BaseEditorController
    {
        public DateEditorController(BaseXMLClass _obj, string _propertyName)
        {
            view = new dateEditorView();
            string value = "";
            if (ReflectionHelper.GetValueOfProperty(_obj, _propertyName) != null)
            {
                value = ReflectionHelper.GetValueOfProperty(_obj, _propertyName).ToString();
            }
            // An empty or bad value shows as today's date; the catch is never reached.
            DateTime date = DateTime.Now;
            try
            {
                if (!DateTime.TryParse(value, out date)) date = DateTime.Now;
            }
            catch (Exception)
            {
            }
            (view as IDateEditorView).Value = date;
            view.Caption = ReflectionHelper.GetPropertyCaption(_obj, _propertyName);
            // The handler captures _obj and _propertyName, so each edit goes straight into the
            // model object.
            view.propertyValueChanged += (sender, e) => 
            {
                ReflectionHelper.ChangeObjectProperty(_obj, _propertyName, e.NewValue);
            };
        }
    }
}
