/*
 * Shows a modal HTML editing dialog filled with the given text. The edited text is kept only when
 * the dialog closes with OK, and DocumentText returns whichever text was kept.
 */
using System.Windows.Forms;

namespace ManageProject.Editors.HTMLEditor
{
    public class HTMLEditorController : IHTMLEditorController
    {
        string documentText;
        public bool Run(string DocumentText)
        {
            // Stored first so that after a cancel DocumentText still returns the input unchanged.
            documentText = DocumentText;
            using (IHTMLEditorView view = new ModalHTMLEditorView())
            {
                view.DocumentText = DocumentText;
                if ((view as Form).ShowDialog() == DialogResult.OK)
                {
                    documentText = view.DocumentText;
                    return true;
                }
                return false;
            }
        }

        public string DocumentText
        {
            get 
            {
                return documentText;
            }
        }
    }
}
