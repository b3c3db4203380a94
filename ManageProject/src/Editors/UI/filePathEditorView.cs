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
            textValue.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            Button buttonAssets = new Button { Name = "buttonAssets", Text = "Assets", Size = new Size(45, 22) };
            Button buttonBrowse = new Button { Name = "buttonBrowse", Text = "...", Size = new Size(24, 22) };
            // Placed at every layout rather than anchored: a row is first laid out narrower than
            // the box, which anchoring does not undo when the row widens.
            Layout += delegate
            {
                buttonBrowse.Location = new Point(ClientSize.Width - 27, 3);
                buttonAssets.Location = new Point(buttonBrowse.Left - 47, 3);
                textValue.Width = Math.Max(0, buttonAssets.Left - 4 - textValue.Left);
            };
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
