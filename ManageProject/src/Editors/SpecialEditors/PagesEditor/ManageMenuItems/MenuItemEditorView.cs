/*
 * Builds a fixed-size menu item dialog in code. It has labelled text boxes for the name and SEO
 * address and two ticks for the main and footer menus, with OK as the accept button and Cancel as
 * the cancel button. Each property reads or writes its control directly, so values set before
 * showing are the initial state and values read after OK are what the user left.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ManageProject.Editors.SpecialEditors.PagesEditor.ManageMenuItems
{
    /// <summary>
    /// Dialog for a menu item; OK and Cancel close it with their DialogResult.
    /// </summary>
    public class MenuItemEditorView : Form, IMenuItemEditorView
    {
        /// <summary>
        /// Field initializers run before the constructor, so these controls exist both when the
        /// constructor places them and when properties are set.
        /// </summary>
        private TextBox txtName = new TextBox() { Name = "txtName", Location = new Point(110, 12), Width = 220 };
        private TextBox txtSEOUrl = new TextBox() { Name = "txtSEOUrl", Location = new Point(110, 40), Width = 220 };
        private CheckBox chkMainMenu = new CheckBox() { Name = "chkMainMenu", Text = "Show in main menu", Location = new Point(110, 68), AutoSize = true };
        private CheckBox chkFooterMenu = new CheckBox() { Name = "chkFooterMenu", Text = "Show in footer menu", Location = new Point(110, 92), AutoSize = true };

        public MenuItemEditorView()
        {
            Text = "Menu item";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            // The chained assignment sets all three to false.
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(345, 160);
            Button btnOK = new Button() { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(174, 124) };
            Button btnCancel = new Button() { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(255, 124) };
            // Enter presses OK and Escape presses Cancel, each closing the dialog with its own
            // result.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            // The labels are created inline because nothing reads them later.
            Controls.AddRange(new Control[] {
                new Label() { Text = "Name", Location = new Point(10, 15), AutoSize = true }, txtName,
                new Label() { Text = "SEO address", Location = new Point(10, 43), AutoSize = true }, txtSEOUrl,
                chkMainMenu, chkFooterMenu, btnOK, btnCancel });
        }

        public string MenuItemName { get { return txtName.Text; } set { txtName.Text = value; } }
        public string SEOUrl { get { return txtSEOUrl.Text; } set { txtSEOUrl.Text = value; } }
        public bool MainMenu { get { return chkMainMenu.Checked; } set { chkMainMenu.Checked = value; } }
        public bool FooterMenu { get { return chkFooterMenu.Checked; } set { chkFooterMenu.Checked = value; } }
    }
}
