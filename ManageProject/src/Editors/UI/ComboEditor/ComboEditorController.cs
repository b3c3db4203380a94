/*
 * Builds a combo editor for one property of a BaseXMLClass object: the view gets the property's
 * caption, current value and a choice list made from that property, and each change it reports is
 * written back to the property by reflection.
 */
using System.Collections.Generic;
using ManageProject.Helpers;
using ValroRo.SiteModel;

namespace ManageProject.Editors.UI.ComboEditor
{
    /// <summary>
    /// Edits a property by choosing from a list built from the property itself.
    /// </summary>
    public class ComboEditorController : BaseEditorController
    {
        public ComboEditorController(BaseXMLClass _obj, string _propertyName)
        {
            // comboEditorView must implement IComboEditorView, since the steps below reach it
            // through that interface.
            view = new comboEditorView();
            view.Caption = ReflectionHelper.GetPropertyCaption(_obj, _propertyName);
            object value = ReflectionHelper.GetValueOfProperty(_obj, _propertyName);
            List<DisplayValue<object>> list = DisplayValue<object>.GetFromObjectProperty(_obj, _propertyName);
            (view as IComboEditorView).Datasource = list;
            (view as IComboEditorView).Value = value;
            (view as IComboEditorView).propertyValueChanged += (sender, e) =>
                {
                    // The chosen value is stored as given, with no conversion.
                    ReflectionHelper.ChangeObjectProperty(_obj, _propertyName, e.NewValue);
                };
        }
    }
}
