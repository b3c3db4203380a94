/*
 * Controller contract exposing the hosted WinForms control and a write-only Dock that places it in
 * its parent.
 */
using System.Windows.Forms;

namespace ManageProject.Editors.UI
{
    public interface IEditorController
    {
        Control View { get;}

        DockStyle Dock { set; }
    }
}
