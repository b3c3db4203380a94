/*
 * Reference editor view holding a string value; chooseReference carries ChooseReferenceEventArgs.
 */
using System;

namespace ManageProject.Editors.UI.ReferenceEditor
{
    public interface IReferenceEditorView : IEditorView
    {
        string Value { get; set; }
        event EventHandler<ChooseReferenceEventArgs> chooseReference;
    }
}
