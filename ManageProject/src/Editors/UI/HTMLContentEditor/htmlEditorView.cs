using System;
using System.Drawing;
using System.Windows.Forms;

namespace ManageProject.Editors.UI.HTMLContentEditor
{
    /// <summary>
    /// Shows the HTML content read-only with an "Edit" button; the content the edit returns
    /// becomes the new value.
    /// </summary>
    public class htmlEditorView : baseEditorView, IHTMLEditorView
    {
        private TextBox textContent;

        public htmlEditorView()
        {
            Height = 76;
            textContent = new TextBox { Name = "textContent", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Location = new Point(126, 4), Size = new Size(144, 68), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            Button buttonEdit = new Button { Name = "buttonEdit", Text = "Edit", Location = new Point(274, 3), Size = new Size(46, 22), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            buttonEdit.Click += delegate { OnEditContent(); };
            textContent.TextChanged += delegate { OnPropertyChanged(textContent.Text); };
            Controls.Add(textContent);
            Controls.Add(buttonEdit);
        }

        public string Value
        {
            get { return textContent.Text; }
            set { textContent.Text = value; }
        }

        public Color BGColor
        {
            set { textContent.BackColor = value; }
        }

        public event EventHandler<EditHtmlContentEventArgs> editContent;

        protected void OnEditContent()
        {
            EditHtmlContentEventArgs e = new EditHtmlContentEventArgs { OldValue = Value };
            if (editContent != null) editContent(this, e);
            if (e.NewValue != null)
            {
                Value = e.NewValue;
            }
        }
    }
}
