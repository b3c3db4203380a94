using System.Windows.Forms;

namespace ValroRo.UICore.OpenDialogVer2
{
    /// <summary>
    /// Picks a template (FileName) and names the new project (NewFileName, without extension).
    /// </summary>
    public interface ICreateNewProjectDialog : IOpenFileDialog
    {
        string NewFileName { get; }
        event FormClosingEventHandler FormClosing;
    }
}
