namespace ManageProject.Editors.UI.LinkToXMLEditor.XMLReferenceEditor
{
    public partial class XMLReferenceEditorView : IXMLReferenceEditorView
    {
    }
}
