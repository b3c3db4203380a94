using System.Collections.Generic;
using System.Windows.Forms;

namespace ManageProject.Editors.UI.LinkToXMLEditor.XMLReferenceEditor
{
    /// <summary>
    /// Dialog that picks one content file name out of dataSource.
    /// </summary>
    public interface IXMLReferenceEditorView
    {
        List<string> dataSource { set; }
        /// <summary>
        /// The chosen file name, or "" when none is chosen.
        /// </summary>
        string fileName { get; }
        DialogResult ShowDialog();
    }
}
