/*
 * Integer editor view with an int Value and write-only MinValue and MaxValue bounds.
 */
namespace ManageProject.Editors.UI.IntegerEditor
{
    public interface IIntEditorView: IEditorView
    {
        int Value { get; set; }
        int MaxValue { set; }
        int MinValue { set; }
    }
}
