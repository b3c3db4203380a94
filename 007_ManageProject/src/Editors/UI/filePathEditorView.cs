using System;
using System.Drawing;
using System.Windows.Forms;

namespace ManageProject.Editors.UI
{
    /// <summary>
    /// File name with an "Assets" button (pick from the project's assets) and a "..." button
    /// (browse anywhere); the file name the handler returns becomes the new value.
    /// </summary>
    public class filePathEditorView : textEditorView, IFilePathEditorView
    {
        public filePathEditorView()
        {
            textValue.Width = 120;
            Button buttonAssets = new Button { Name = "buttonAssets", Text = "Assets", Location = new Point(250, 3), Size = new Size(45, 22), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            Button buttonBrowse = new Button { Name = "buttonBrowse", Text = "...", Location = new Point(297, 3), Size = new Size(24, 22), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            buttonAssets.Click += delegate { OnChangeFilePath(true); };
            buttonBrowse.Click += delegate { OnChangeFilePath(false); };
            Controls.Add(buttonAssets);
            Controls.Add(buttonBrowse);
        }

        public event EventHandler<ChangeFilePathValueEventArgs> changeFilePath;

        protected void OnChangeFilePath(bool _fromAssets)
        {
            ChangeFilePathValueEventArgs e = new ChangeFilePathValueEventArgs { SourceFileName = Value, GetFromAssets = _fromAssets };
            if (changeFilePath != null) changeFilePath(this, e);
            if (!String.IsNullOrEmpty(e.ResultFileName))
            {
                Value = e.ResultFileName;
            }
        }
    }
}
