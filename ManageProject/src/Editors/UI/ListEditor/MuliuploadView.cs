using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ManageProject.Editors.UI.ListEditor
{
    /// <summary>
    /// Dialog collecting files for several new list items, with the option to make thumbnails.
    /// </summary>
    public class MuliuploadView : Form, IMuliuploadView
    {
        private ListBox listFiles;
        private CheckBox checkThumb;
        private NumericUpDown numericWidth;
        private NumericUpDown numericHeight;
        private string fileMask = "";

        public MuliuploadView()
        {
            Text = "Upload files";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(420, 320);

            listFiles = new ListBox { Name = "listFiles", Dock = DockStyle.Fill, IntegralHeight = false, HorizontalScrollbar = true };
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 66 };
            Button buttonAdd = new Button { Name = "buttonAdd", Text = "Add files...", Location = new Point(6, 6), Size = new Size(90, 23) };
            checkThumb = new CheckBox { Name = "checkThumb", Text = "Make thumbnails", Location = new Point(110, 8), Size = new Size(120, 20) };
            numericWidth = new NumericUpDown { Name = "numericWidth", Minimum = 1, Maximum = 2000, Value = 100, Location = new Point(236, 7), Size = new Size(60, 20) };
            numericHeight = new NumericUpDown { Name = "numericHeight", Minimum = 1, Maximum = 2000, Value = 100, Location = new Point(302, 7), Size = new Size(60, 20) };
            Button buttonOK = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(256, 36) };
            Button buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(337, 36) };
            buttonAdd.Click += delegate
            {
                using (OpenFileDialog dialog = new OpenFileDialog { Multiselect = true, Filter = fileMask })
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        listFiles.Items.AddRange(dialog.FileNames);
                    }
                }
            };
            bottom.Controls.AddRange(new Control[] { buttonAdd, checkThumb, numericWidth, numericHeight, buttonOK, buttonCancel });
            Controls.Add(listFiles);
            Controls.Add(bottom);
            CancelButton = buttonCancel;
        }

        #region IMuliuploadView Members

        public string FileMask
        {
            set { fileMask = value; }
        }

        public List<string> SelectedFiles
        {
            get
            {
                List<string> files = new List<string>();
                foreach (object item in listFiles.Items) files.Add(item.ToString());
                return files;
            }
        }

        public bool AutogenerateThumb
        {
            get { return checkThumb.Enabled && checkThumb.Checked; }
        }

        public int ThumbWidth
        {
            get { return (int)numericWidth.Value; }
            set { numericWidth.Value = value; }
        }

        public int ThumbHeight
        {
            get { return (int)numericHeight.Value; }
            set { numericHeight.Value = value; }
        }

        public bool EnableThumb
        {
            set { checkThumb.Enabled = numericWidth.Enabled = numericHeight.Enabled = value; }
        }

        #endregion
    }
}
