/*
 * Contract for a boolean editor view; its value is exchanged as an int.
 */
using ManageProject.Editors.UI;

namespace ManageProject.Editors.UI.BoolEditor
{
    public interface IBoolEditorView: IEditorView
    {
        int Value { get; set; }
    }
}
