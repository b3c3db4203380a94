using System.Windows.Forms;

namespace ManageProject.Editors.ModalEditor
{
    public interface IModalEditorView
    {
        string Caption { set; }
        /// <summary>
        /// The control that hosts the class editor.
        /// </summary>
        Control Container { get; }
        DialogResult Run();
    }
}
