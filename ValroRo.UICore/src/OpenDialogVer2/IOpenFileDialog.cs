using System;
using System.Windows.Forms;

namespace ValroRo.UICore.OpenDialogVer2
{
    /// <summary>
    /// Lets the user pick one of the files with extension FileExtension in InitialCatalog.
    /// </summary>
    public interface IOpenFileDialog : IDisposable
    {
        string Title { set; }
        string FileExtension { set; }
        string InitialCatalog { set; }
        string FileName { get; }
        DialogResult ShowDialog();
    }
}
