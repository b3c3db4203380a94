using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ValroRo.UICore.OpenDialogVer2
{
    /// <summary>
    /// Lists the files of InitialCatalog whose extension is FileExtension (given with or without
    /// the dot, matched in any case) and returns the chosen one's full path as FileName.
    /// </summary>
    public class FancyOpenFileDialog : Form, IOpenFileDialog
    {
        protected ListBox listFiles;
        protected Panel panelBottom;
        protected Button buttonOK;
        protected Button buttonCancel;
        private List<string> files = new List<string>();
        protected string extension = "";
        protected string initialCatalog = "";

        public FancyOpenFileDialog()
        {
            this.Text = "Open file";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ClientSize = new Size(420, 320);

            listFiles = new ListBox() { Name = "listFiles", Dock = DockStyle.Fill, IntegralHeight = false };
            listFiles.SelectedIndexChanged += delegate { UpdateButtons(); };
            listFiles.DoubleClick += delegate
                {
                    if (buttonOK.Enabled)
                    {
                        buttonOK.PerformClick();
                    }
                };
            panelBottom = new Panel() { Name = "panelBottom", Dock = DockStyle.Bottom, Size = new Size(420, 40) };
            buttonOK = new Button() { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(252, 8), Size = new Size(75, 26), Anchor = AnchorStyles.Top | AnchorStyles.Right, Enabled = false };
            buttonCancel = new Button() { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(333, 8), Size = new Size(75, 26), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            panelBottom.Controls.AddRange(new Control[] { buttonOK, buttonCancel });
            this.Controls.Add(listFiles);
            this.Controls.Add(panelBottom);
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
        }

        public string Title
        {
            set { this.Text = value; }
        }

        public string FileExtension
        {
            set { extension = (value ?? "").TrimStart('.'); }
        }

        public string InitialCatalog
        {
            set { initialCatalog = value ?? ""; }
        }

        /// <summary>
        /// Full path of the selected file, or an empty string.
        /// </summary>
        public virtual string FileName
        {
            get { return listFiles.SelectedIndex >= 0 ? files[listFiles.SelectedIndex] : ""; }
        }

        protected override void OnLoad(EventArgs e)
        {
            listFiles.Items.Clear();
            files.Clear();
            foreach (string file in ListFiles(initialCatalog, extension))
            {
                files.Add(file);
                listFiles.Items.Add(Path.GetFileName(file));
            }
            if (listFiles.Items.Count > 0)
            {
                listFiles.SelectedIndex = 0;
            }
            UpdateButtons();
            base.OnLoad(e);
        }

        protected virtual void UpdateButtons()
        {
            buttonOK.Enabled = listFiles.SelectedIndex >= 0;
        }

        /// <summary>
        /// Full paths of the files in _catalog with the extension _extension, sorted by name; none
        /// when the folder does not exist. Search patterns are case-sensitive under Mono, so the
        /// extension is compared here.
        /// </summary>
        internal static List<string> ListFiles(string _catalog, string _extension)
        {
            List<string> result = new List<string>();
            if (Directory.Exists(_catalog))
            {
                foreach (string file in Directory.GetFiles(_catalog))
                {
                    if (string.Equals(Path.GetExtension(file), "." + _extension, StringComparison.OrdinalIgnoreCase))
                    {
                        result.Add(FullPath(file));
                    }
                }
            }
            result.Sort(StringComparer.OrdinalIgnoreCase);
            return result;
        }

        /// <summary>
        /// The full path with the platform's separators (the callers' folders are written with
        /// backslashes, which only the file APIs map under Mono).
        /// </summary>
        internal static string FullPath(string _path)
        {
            return Path.GetFullPath(_path.Replace('\\', Path.DirectorySeparatorChar));
        }
    }
}
