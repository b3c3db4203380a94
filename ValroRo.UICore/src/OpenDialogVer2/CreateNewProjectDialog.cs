using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValroRo.UICore.OpenDialogVer2
{
    /// <summary>
    /// Lists the templates like FancyOpenFileDialog and takes the new project's name.
    /// </summary>
    public class CreateNewProjectDialog : FancyOpenFileDialog, ICreateNewProjectDialog
    {
        private TextBox textFileName;

        public CreateNewProjectDialog()
        {
            this.Text = "New project";
            Panel panelName = new Panel() { Name = "panelName", Dock = DockStyle.Bottom, Size = new Size(420, 36) };
            Label labelName = new Label() { Name = "labelName", Text = "Project name:", Location = new Point(12, 11), Size = new Size(90, 20) };
            textFileName = new TextBox() { Name = "textFileName", Location = new Point(104, 8), Size = new Size(304, 22), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            textFileName.TextChanged += delegate { UpdateButtons(); };
            panelName.Controls.AddRange(new Control[] { labelName, textFileName });
            this.Controls.Add(panelName);
            // Docked after the buttons' panel, so it sits just above it.
            this.Controls.SetChildIndex(panelName, 1);
            this.ActiveControl = textFileName;
        }

        /// <summary>
        /// The name typed for the new project, without extension.
        /// </summary>
        public string NewFileName
        {
            get { return textFileName.Text.Trim(); }
        }

        protected override void UpdateButtons()
        {
            buttonOK.Enabled = listFiles.SelectedIndex >= 0 && NewFileName != "";
        }
    }
}
