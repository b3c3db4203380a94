/*
 * View contract for in-place HTML editing, adding only a string value to IEditorView.
 */
namespace ManageProject.Editors.UI.HTMLInplaceEditor
{
    public interface IHTMLInPlaceEditorView: IEditorView
    {
        string Value { get; set; }
    }
}
