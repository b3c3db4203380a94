namespace ManageProject.Editors.SpecialEditors.PagesEditor.ManageMenuItems
{
    /// <summary>
    /// A menu item's name, SEO address and the menus it shows in.
    /// </summary>
    public interface IMenuItemEditorView
    {
        string MenuItemName { get; set; }
        string SEOUrl { get; set; }
        bool MainMenu { get; set; }
        bool FooterMenu { get; set; }
    }
}
