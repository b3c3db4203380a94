/*
 * Plain text editor view; its string Value is inherited by the file path editor view.
 */
namespace ManageProject.Editors.UI
{
    public interface ITextEditorView: IEditorView
    {
        string Value { get; set; }
    }
}
