using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ManageProject.Helpers;

namespace ManageProject.Editors.UI.ComboEditor
{
    /// <summary>
    /// Drop-down list of display texts; the chosen entry's value is reported.
    /// </summary>
    public class comboEditorView : baseEditorView, IComboEditorView
    {
        private ComboBox comboValue;

        public comboEditorView()
        {
            comboValue = new ComboBox { Name = "comboValue", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Display", Location = new Point(126, 4), Size = new Size(194, 21), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            // Also fires when Value is set from code and the selection changes.
            comboValue.SelectedIndexChanged += delegate { OnPropertyChanged(Value); };
            Controls.Add(comboValue);
        }

        public object Value
        {
            get
            {
                DisplayValue<object> item = comboValue.SelectedItem as DisplayValue<object>;
                return item != null ? item.Value : null;
            }
            set
            {
                // The last entry whose value equals the given one wins; no match keeps the current
                // selection.
                foreach (DisplayValue<object> item in comboValue.Items)
                {
                    if (object.Equals(item.Value, value))
                    {
                        comboValue.SelectedItem = item;
                    }
                }
            }
        }

        public List<DisplayValue<object>> Datasource
        {
            set
            {
                // Entries are replaced, not appended; set Value after this, since clearing drops
                // the selection.
                comboValue.Items.Clear();
                comboValue.Items.AddRange(value.ToArray());
            }
        }
    }
}
