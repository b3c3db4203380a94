/*
 * Date editor view holding a DateTime; like the color view, it does not extend IEditorView.
 */
using System;

namespace ManageProject.Editors.UI.DateEditor
{
    public interface IDateEditorView
    {
        DateTime Value { get; set; }
    }
}
