using System.Drawing;
using System.Windows.Forms;

namespace ManageProject.Editors.UI.BoolEditor
{
    /// <summary>
    /// Check box; checked is 1, unchecked 0.
    /// </summary>
    public class boolEditorView : baseEditorView, IBoolEditorView
    {
        private CheckBox checkValue;

        public boolEditorView()
        {
            checkValue = new CheckBox { Name = "checkValue", Location = new Point(126, 6), Size = new Size(20, 18) };
            // Fires for code sets of Value as well as clicks, whenever the tick actually changes.
            checkValue.CheckedChanged += delegate { OnPropertyChanged(Value); };
            Controls.Add(checkValue);
        }

        public int Value
        {
            get { return checkValue.Checked ? 1 : 0; }
            // Only exactly 1 ticks the box; 2 or -1 show unticked.
            set { checkValue.Checked = (value == 1); }
        }

        public override bool AllowEdit
        {
            set { checkValue.Enabled = value; }
        }
    }
}
