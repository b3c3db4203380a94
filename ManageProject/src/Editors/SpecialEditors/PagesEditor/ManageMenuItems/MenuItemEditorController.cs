using System;
using ValroRo.SiteModel.pages.xml;
using System.Windows.Forms;


namespace ManageProject.Editors.SpecialEditors.PagesEditor.ManageMenuItems
{
    public class MenuItemEditorController
    {
        private IMenuItemEditorView view;

        /// <summary>
        /// A null page is replaced with a default new page. Because _page is passed by ref, the
        /// caller gets that page back even if the dialog is cancelled.
        /// </summary>
        public bool Run(ref page _page)
        {
            if (_page == null)
            {
                _page = new page()
                {
                    name = "Menu Item Caption",
                    MainMenuEnable = true,
                    FooterMenuEnable = true
                };
            }

            view = new MenuItemEditorView();
            view.FooterMenu = _page.FooterMenuEnable;
            view.MainMenu = _page.MainMenuEnable;
            view.MenuItemName = _page.name;
            // Slashes at either end are stripped for editing; the save below adds one leading slash back
            // and lowercases the value. Example: "/About/" is shown as "About" and saved as
            // "/about".
            view.SEOUrl = _page.reference.Trim('/');

            (view as Form).FormClosing += new FormClosingEventHandler(MenuItemEditorController_FormClosing);
            if ((view as Form).ShowDialog() == DialogResult.OK)
            {
                _page.name = view.MenuItemName;
                _page.MainMenuEnable = view.MainMenu;
                _page.FooterMenuEnable = view.FooterMenu;
                _page.reference = "/" + view.SEOUrl.ToLower();
                (view as Form).Dispose();

                return true;
            }
            (view as Form).Dispose();
            return false;
        }

        private void MenuItemEditorController_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel skips the check, so an invalid address never blocks closing without saving.
            // Only the first forbidden symbol found is reported.
            if ((view as Form).DialogResult == DialogResult.Cancel)
            {
                return;
            }
            string[] specSymbols = new string[] { "@", "#", "^", "&", "\\", "!", "*", "%", "~", "(", ")", "$", "+", "_", "|", "\"", "/" };

            for (int i = 0; i < specSymbols.Length; i++)
            {
                if (view.SEOUrl.Contains(specSymbols[i]))
                {
                    MessageBox.Show(String.Format("SEO reference cant contain '{0}' symbol", specSymbols[i]), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    return;
                }
            }
        }
    }
}
