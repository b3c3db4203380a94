/*
 * Binds a price editor view to one property. It shows "0.00" when the property is null and writes
 * changes back with every underscore removed.
 */
using System;
using ManageProject.Helpers;
using ValroRo.SiteModel;

namespace ManageProject.Editors.UI.PriceEditor
{
    public class PriceEditorController : BaseEditorController
    {
        public PriceEditorController(BaseXMLClass _obj, string _propertyName)
        {
            view = new priceEditorView();
            string value = "0.00";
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
                // For example, "12_.5_" is stored as "12.5". NewValue must be non-null, because
                // ToString is called on it.
                string newValue = e.NewValue.ToString().Replace("_", "");
                ReflectionHelper.ChangeObjectProperty(_obj, _propertyName, newValue);
            };
        }
    }
}
