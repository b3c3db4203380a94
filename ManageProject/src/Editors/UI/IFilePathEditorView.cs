/*
 * Text editor view that also raises changeFilePath, carrying ChangeFilePathValueEventArgs.
 */
using System;

namespace ManageProject.Editors.UI
{
    public interface IFilePathEditorView: ITextEditorView
    {
        event EventHandler<ChangeFilePathValueEventArgs> changeFilePath;
    }    
}
