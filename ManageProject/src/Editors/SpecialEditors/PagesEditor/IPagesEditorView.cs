using System;
using System.Windows.Forms;
using ValroRo.SiteModel.pages.xml;

namespace ManageProject.Editors.SpecialEditors.PagesEditor
{
    /// <summary>
    /// The pages tree: shows the menu items and their pages and raises an event per user action.
    /// </summary>
    public interface IPagesEditorView
    {
        event EventHandler<ChangePageEventArgs> addPage;
        event EventHandler<ChangePageEventArgs> deletePage;
        event EventHandler<ChangePageEventArgs> editPage;
        event EventHandler<ChangePageEventArgs> addMenuItem;
        event EventHandler<ChangePageEventArgs> deleteMenuItem;
        event EventHandler<ChangePageEventArgs> editMenuItem;
        event EventHandler<ChangePageEventArgs> moveUp;
        event EventHandler<ChangePageEventArgs> moveDown;
        event EventHandler<DragDropEventArgs> dragndrop;

        pages pages { set; }
        Control View { get; }
        DockStyle Dock { set; }
    }
}
