namespace ManageProject.Editors.UI.PasswordEditor
{
    /// <summary>
    /// A text editor whose characters are masked.
    /// </summary>
    public class PasswordEditorView : textEditorView, IPasswordEditorView
    {
        public PasswordEditorView()
        {
            textValue.PasswordChar = '*';
        }
    }
}
