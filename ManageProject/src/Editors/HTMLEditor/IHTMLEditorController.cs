namespace ManageProject.Editors.HTMLEditor
{
    /// <summary>
    /// Edits an HTML document modally; DocumentText holds the result after Run.
    /// </summary>
    public interface IHTMLEditorController
    {
        bool Run(string DocumentText);

        string DocumentText { get; }
    }
}
