/*
 * Color editor view contract; it does not extend IEditorView, so it has no caption, edit flag or
 * change event.
 */
using System.Drawing;

namespace ManageProject.Editors.UI.ColorEditor
{
    public interface IColorEditorView
    {
        Color Value { get; set; }
    }
}
