/*
 * Password editor view that exchanges its value as a string.
 */
namespace ManageProject.Editors.UI.PasswordEditor
{
    public interface IPasswordEditorView: IEditorView
    {
        string Value { get; set; }
    }
}
