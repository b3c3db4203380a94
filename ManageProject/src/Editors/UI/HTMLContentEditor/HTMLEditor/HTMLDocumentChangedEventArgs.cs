/*
 * Carries two strings, an old and a new value, for a change event.
 */
using System;

namespace ManageProject.Editors.UI.HTMLContentEditor.HTMLEditor
{
    public class HTMLDocumentChangedEventArgs : EventArgs
    {
        public string OldValue { get; set; }
        public string NewValue { get; set; }
    }
}
