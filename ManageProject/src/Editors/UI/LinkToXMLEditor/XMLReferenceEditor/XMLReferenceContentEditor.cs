/*
 * Opens the content file behind a panel reference in the modal editor and saves it when the user
 * confirms. A missing file is first created, from a template or empty, as the user chooses.
 */
using ValroRo.SiteModel;
using System.Windows.Forms;
using ManageProject.Editors.ModalEditor;
using ManageProject.Editors.UI;

namespace ManageProject.Editors.UI.LinkToXMLEditor.XMLReferenceEditor
{
    public class XMLReferenceContentEditor
    {

        /// <summary>
        /// Returns true only after a save. _newXmlReference is non-empty only when a new file was
        /// created, so callers can tell whether the reference must change.
        /// </summary>
        public bool Run(string _xmlReference, PanelType _panelContentType, string pathToMedia, out string _newXmlReference)
        {
            _newXmlReference = "";
            if (!SingletonManager.Project.PanelContentFileExists(_xmlReference))
            {
                DialogResult result = MessageBox.Show("File with content not found. Do you want create new by template? Press YES for create by template, Press NO for create empty content file.", "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel)
                {
                    // Cancel leaves _newXmlReference empty and creates nothing.
                    return false;
                }

                if (result == DialogResult.Yes)
                {
                    _newXmlReference = SingletonManager.Project.CreateFishPanelContent(_panelContentType);
                }
                else
                {
                    _newXmlReference = SingletonManager.Project.CreateEmptyPanelContent(_panelContentType);
                }
            }

            // If creation yields an empty reference, the original one is loaded instead.
            string reference = _newXmlReference != "" ? _newXmlReference : _xmlReference;
            BaseXMLClass _content = SingletonManager.Project.LoadPanelContent(_panelContentType, reference);
            // A content file that cannot be loaded returns false without showing the editor.
            if (_content != null)
            {
                ModalEditorController editor = new ModalEditorController();
                if (editor.Edit(_content))
                {
                    SingletonManager.Project.SavePanelContent(_content, reference);
                    return true;
                }
            }
            return false;
        }
    }
}
