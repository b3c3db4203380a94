/*
 * Binds a color editor view to one property of a site model object. The stored value is read as a
 * hex string and shown as a color, and each change from the view is written back to that property.
 */
using System;
using System.Drawing;
using ManageProject.Helpers;
using ValroRo.SiteModel;

namespace ManageProject.Editors.UI.ColorEditor
{
    public class ColorEditorController : BaseEditorController
    {
        public ColorEditorController(BaseXMLClass _obj, string _propertyName)
        {
            view = new colorEditorView();
            Color color = Color.White;
            string value = "";
            if (ReflectionHelper.GetValueOfProperty(_obj, _propertyName) != null)
            {
                value = ReflectionHelper.GetValueOfProperty(_obj, _propertyName).ToString();
            }
            // Any exception from HexToColor is swallowed, so the view then shows the initial
            // white.
            try
            {
                color = ManageProject.Editors.UI.ColorEditor.ColorHelper.HexToColor(value);
            }
            catch (Exception)
            {
            }
            (view as IColorEditorView).Value = color;
            view.Caption = ReflectionHelper.GetPropertyCaption(_obj, _propertyName);
            view.propertyValueChanged += (sender, e) =>
                {
                    ReflectionHelper.ChangeObjectProperty(_obj, _propertyName, e.NewValue);
                };
        }
    }
}
