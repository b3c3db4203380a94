/*
 * A disposable view exposing an HTML document's source as read/write text.
 */
using System;

namespace ManageProject.Editors.HTMLEditor
{
    public interface IHTMLEditorView : IDisposable
    {
        string DocumentText { get; set; }
    }
}
