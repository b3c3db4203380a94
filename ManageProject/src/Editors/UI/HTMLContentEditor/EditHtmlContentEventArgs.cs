using System;

namespace ManageProject.Editors.UI.HTMLContentEditor
{
    /// <summary>
    /// Carries the content to edit; NewValue stays null when the edit was cancelled.
    /// </summary>
    public class EditHtmlContentEventArgs : EventArgs
    {
        public string OldValue { get; set; }
        public string NewValue { get; set; }
    }
}
