/*
 * Builds a generic dialog in code whose fill panel, exposed as Container, hosts an editor control
 * supplied from outside, above a bottom strip of OK and Cancel. Caption sets the window title, and
 * Run shows the dialog modally and returns how it was closed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ManageProject.Editors.ModalEditor
{
    /// <summary>
    /// Dialog holding a class editor above OK and Cancel.
    /// </summary>
    public class ModalEditorView : Form, IModalEditorView
    {
        private Panel container;

        public ModalEditorView()
        {
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            Size = new Size(480, 400);

            container = new Panel { Name = "container", Dock = DockStyle.Fill };
            Button buttonOK = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(300, 6), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            Button buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(381, 6), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            buttons.Controls.AddRange(new Control[] { buttonOK, buttonCancel });
            // The fill panel is added before the bottom strip, so docking gives the strip its 36
            // pixels first.
            Controls.Add(container);
            Controls.Add(buttons);
            CancelButton = buttonCancel;
        }

        public string Caption
        {
            set { Text = value; }
        }

        /// <summary>
        /// new hides the inherited Component.Container (an IContainer) so the interface member can
        /// return the panel. Code that reaches this form as a plain Control still gets the
        /// inherited member.
        /// </summary>
        public new Control Container
        {
            get { return container; }
        }

        public DialogResult Run()
        {
            // Returns OK or Cancel when a button closes the dialog, and Cancel when Escape or the
            // close box is used.
            return ShowDialog();
        }
    }
}
