/*
 * Builds a resizable HTML source dialog in code. A multiline text box fills the client area above
 * a bottom strip holding OK and Cancel, whose DialogResult values close the dialog when it is
 * shown modally. DocumentText reads and writes the text box directly, so a caller sets it before
 * showing the dialog and reads it back after OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ManageProject.Editors.HTMLEditor
{
    /// <summary>
    /// Dialog that edits the HTML source of a document as text.
    /// </summary>
    public class ModalHTMLEditorView : Form, IHTMLEditorView
    {
        private TextBox textHtml;

        public ModalHTMLEditorView()
        {
            Text = "Edit HTML content";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            ClientSize = new Size(600, 400);

            // AcceptsReturn and AcceptsTab keep Enter and Tab in the text instead of moving focus.
            // No AcceptButton is set, so Enter never confirms the dialog.
            textHtml = new TextBox { Name = "textHtml", Multiline = true, AcceptsReturn = true, AcceptsTab = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
            // Anchored top-right, so the buttons stay at the strip's right edge when the dialog is
            // resized.
            Button buttonOK = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(436, 6), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            Button buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(517, 6), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            buttons.Controls.AddRange(new Control[] { buttonOK, buttonCancel });
            // The fill control is added before the bottom-docked panel. Docking runs from the
            // last-added control, so the strip claims the bottom first and the text box takes what
            // is left.
            Controls.Add(textHtml);
            Controls.Add(buttons);
            // Escape presses Cancel.
            CancelButton = buttonCancel;
        }

        public string DocumentText
        {
            get { return textHtml.Text; }
            set { textHtml.Text = value; }
        }
    }
}
