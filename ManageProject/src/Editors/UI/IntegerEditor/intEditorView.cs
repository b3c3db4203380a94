using System.Drawing;
using System.Windows.Forms;

namespace ManageProject.Editors.UI.IntegerEditor
{
    /// <summary>
    /// Number box; any whole number until bounds are set.
    /// </summary>
    public class intEditorView : baseEditorView, IIntEditorView
    {
        private NumericUpDown numericValue;

        public intEditorView()
        {
            numericValue = new NumericUpDown { Name = "numericValue", Minimum = int.MinValue, Maximum = int.MaxValue, Location = new Point(126, 4), Size = new Size(100, 20) };
            numericValue.ValueChanged += delegate { OnPropertyChanged(Value); };
            Controls.Add(numericValue);
        }

        public int Value
        {
            get { return (int)numericValue.Value; }
            set { numericValue.Value = value; }
        }

        public int MaxValue
        {
            set { numericValue.Maximum = value; }
        }

        public int MinValue
        {
            set { numericValue.Minimum = value; }
        }
    }
}
