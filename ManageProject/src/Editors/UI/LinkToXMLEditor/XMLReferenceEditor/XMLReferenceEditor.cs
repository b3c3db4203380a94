/*
 * Shows a picker of the project's content files for one panel type and returns true only when the
 * picker closes with OK.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ValroRo.SiteModel.pages.xml;
using ValroRo.SiteModel;

namespace ManageProject.Editors.UI.LinkToXMLEditor.XMLReferenceEditor
{
    public class XMLReferenceEditor
    {
        public bool Run(string _xmlReference, ValroRo.SiteModel.PanelType _panelContentType, out string _newXmlReference)
        {
            XMLReferenceEditorView view = new XMLReferenceEditorView();
            List<string> filesData = SingletonManager.Project.GetContentFiles(_panelContentType);
            view.dataSource = filesData;
            DialogResult dr =(view as Form).ShowDialog();
            // The out value is set from the view even after a cancel, so callers should use it
            // only when Run returns true.
            _newXmlReference = view.fileName;
            view.Dispose();
            return (dr == DialogResult.OK);
        }
    }
}
