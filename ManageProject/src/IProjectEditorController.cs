using System.Windows.Forms;

namespace ManageProject
{
    /// <summary>
    /// Opens a project file into an editor inside the given parent control, and closes it.
    /// </summary>
    public interface IProjectEditorController
    {
        void Run(Control _parent, string _pathToProject, string _serial);

        /// <summary>
        /// Returns false when the editor must stay open.
        /// </summary>
        bool Close();
    }
}
