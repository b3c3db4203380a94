using ValroRo.SiteModel;

namespace ManageProject.Editors.ModalEditor
{
    /// <summary>
    /// Edits one object in a dialog; true when the user confirmed.
    /// </summary>
    public interface IModalEditorController
    {
        bool Edit(BaseXMLClass _editingObject);
    }
}
