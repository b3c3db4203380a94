using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ValroRo.UICore.OpenDialogVer2
{
    /// <summary>
    /// Names a new file in InitialCatalog: FileName is its full path with the FileExtension
    /// extension. The existing files are listed, and picking one takes its name.
    /// </summary>
    public class FancySaveFileDialog : FancyOpenFileDialog
    {
        private TextBox textFileName;

        public FancySaveFileDialog()
        {
            this.Text = "Save file";
            Panel panelName = new Panel() { Name = "panelName", Dock = DockStyle.Bottom, Size = new Size(420, 36) };
            Label labelName = new Label() { Name = "labelName", Text = "File name:", Location = new Point(12, 11), Size = new Size(90, 20) };
            textFileName = new TextBox() { Name = "textFileName", Location = new Point(104, 8), Size = new Size(304, 22), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            textFileName.TextChanged += delegate { UpdateButtons(); };
            listFiles.SelectedIndexChanged += delegate
                {
                    if (listFiles.SelectedIndex >= 0)
                    {
                        textFileName.Text = Path.GetFileNameWithoutExtension(listFiles.SelectedItem.ToString());
                    }
                };
            panelName.Controls.AddRange(new Control[] { labelName, textFileName });
            this.Controls.Add(panelName);
            // Docked after the buttons' panel, so it sits just above it.
            this.Controls.SetChildIndex(panelName, 1);
            this.ActiveControl = textFileName;
        }

        /// <summary>
        /// Full path of the named file in InitialCatalog; the extension is added unless typed.
        /// </summary>
        public override string FileName
        {
            get
            {
                string name = textFileName.Text.Trim();
                if (name == "")
                {
                    return "";
                }
                if (!name.EndsWith("." + extension, StringComparison.OrdinalIgnoreCase))
                {
                    name = name + "." + extension;
                }
                return FullPath(Path.Combine(initialCatalog, name));
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            listFiles.ClearSelected();
            textFileName.Text = "";
        }

        protected override void UpdateButtons()
        {
            buttonOK.Enabled = textFileName.Text.Trim() != "";
        }
    }
}
