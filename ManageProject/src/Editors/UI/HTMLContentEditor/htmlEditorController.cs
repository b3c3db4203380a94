using System;
using System.IO;
using ManageProject.Editors.HTMLEditor;
using ManageProject.Editors.UI.ColorEditor;
using ManageProject.Helpers;
using ValroRo.SiteModel;

namespace ManageProject.Editors.UI.HTMLContentEditor
{
    /// <summary>
    /// Edits HTML content in the modal HTML editor. The editor sees asset images by absolute
    /// path; on OK the paths are made relative again and outside images are copied into the
    /// assets.
    /// </summary>
    public class htmlEditorController : BaseEditorController
    {
        public htmlEditorController(BaseXMLClass _obj, string _propertyName)
        {
            view = new htmlEditorView();
            object value = ReflectionHelper.GetValueOfProperty(_obj, _propertyName);
            (view as IHTMLEditorView).Value = value != null ? value.ToString() : "";
            // The content is shown on the site's background colour when it can be read.
            try
            {
                (view as IHTMLEditorView).BGColor = ColorHelper.HexToColor(SingletonManager.Project.@global.bg.color);
            }
            catch (Exception)
            {
            }
            view.Caption = ReflectionHelper.GetPropertyCaption(_obj, _propertyName);
            view.propertyValueChanged += (sender, e) =>
                {
                    ReflectionHelper.ChangeObjectProperty(_obj, _propertyName, e.NewValue);
                };
            (view as IHTMLEditorView).editContent += (sender, e) =>
                {
                    IHTMLEditorController editor = new HTMLEditorController();
                    if (editor.Run(HTMLConvertingHelper.ConvertToAbsolute(e.OldValue)))
                    {
                        // The assets folder as ConvertToAbsolute spells it, so images already in
                        // the assets are not copied in again.
                        string assets = Path.GetDirectoryName(SingletonManager.Project.PathToIndexHTML) + @"\assets";
                        e.NewValue = HTMLConvertingHelper.ConvertToRelative(editor.DocumentText, assets);
                    }
                };
        }
    }
}
