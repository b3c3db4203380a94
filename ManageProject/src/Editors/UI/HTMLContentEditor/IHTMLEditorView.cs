/*
 * HTML editor view with a string value and a write-only background color; editContent carries
 * EditHtmlContentEventArgs to request editing.
 */
using System;
using System.Drawing;

namespace ManageProject.Editors.UI.HTMLContentEditor
{
    public interface IHTMLEditorView: IEditorView
    {
        string Value { get; set; }
        event EventHandler<EditHtmlContentEventArgs> editContent;
        Color BGColor { set; }
    }
}
