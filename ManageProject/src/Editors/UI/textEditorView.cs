using System.Drawing;
using System.Windows.Forms;

namespace ManageProject.Editors.UI
{
    /// <summary>
    /// Caption and a text box; every change of the text is reported as the new value.
    /// </summary>
    public class textEditorView : baseEditorView, ITextEditorView
    {
        protected TextBox textValue;

        public textEditorView()
        {
            textValue = new TextBox { Name = "textValue", Location = new Point(126, 4), Size = new Size(194, 20), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            textValue.TextChanged += delegate { OnPropertyChanged(textValue.Text); };
            Controls.Add(textValue);
        }

        public string Value
        {
            get { return textValue.Text; }
            set { textValue.Text = value; }
        }

        public override bool AllowEdit
        {
            set { textValue.ReadOnly = !value; }
        }
    }
}
