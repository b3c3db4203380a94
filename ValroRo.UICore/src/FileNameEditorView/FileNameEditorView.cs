using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValroRo.UICore.FileNameEditorView
{
    /// <summary>
    /// Small dialog that lets the user edit a proposed file name (NewFileName).
    /// </summary>
    public class FileNameEditorView : Form
    {
        private TextBox textFileName;
        private Button buttonOK;
        private Button buttonCancel;

        public FileNameEditorView()
        {
            this.Text = "File name";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ClientSize = new Size(360, 90);

            Label labelName = new Label() { Name = "labelName", Text = "New file name:", Location = new Point(12, 12), Size = new Size(336, 18) };
            textFileName = new TextBox() { Name = "textFileName", Location = new Point(12, 32), Size = new Size(336, 22) };
            buttonOK = new Button() { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(192, 60), Size = new Size(75, 26) };
            buttonCancel = new Button() { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(273, 60), Size = new Size(75, 26) };
            textFileName.TextChanged += delegate { buttonOK.Enabled = textFileName.Text.Trim() != ""; };
            this.Controls.AddRange(new Control[] { labelName, textFileName, buttonOK, buttonCancel });
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.ActiveControl = textFileName;
        }

        public string NewFileName
        {
            get { return textFileName.Text.Trim(); }
            set { textFileName.Text = value; }
        }
    }
}
