using System.Windows.Forms;

namespace ManageProject.Editors
{
    /// <summary>
    /// An editor of a whole object: hands its control to a host and lets the host dock it.
    /// </summary>
    public interface IClassEditor
    {
        Control View { get; }

        DockStyle Dock { set; }
    }
}
