using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ManageProject.Helpers;

namespace ManageProject.Editors.UI
{
    /// <summary>
    /// Dialog that picks one entry of a list by its display text; double click or OK picks it.
    /// </summary>
    public class ChooseItemView : Form
    {
        private ListBox listItems;

        public ChooseItemView()
        {
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(300, 300);

            // IntegralHeight off lets the docked list fill the area exactly instead of snapping to
            // whole rows.
            listItems = new ListBox { Name = "listItems", Dock = DockStyle.Fill, DisplayMember = "Display", IntegralHeight = false };
            // A double click with no selection leaves the dialog open.
            listItems.DoubleClick += delegate { if (listItems.SelectedItem != null) DialogResult = DialogResult.OK; };
            Button buttonOK = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(136, 6), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            Button buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(217, 6), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            buttons.Controls.AddRange(new Control[] { buttonOK, buttonCancel });
            // The list is added before the Bottom buttons so docking places the buttons first.
            Controls.Add(listItems);
            Controls.Add(buttons);
            CancelButton = buttonCancel;
        }

        public List<DisplayValue<object>> Datasource
        {
            set
            {
                listItems.Items.Clear();
                listItems.Items.AddRange(value.ToArray());
                // The first entry is preselected so OK returns a value without a click; an empty
                // list leaves SelectedValue null.
                if (listItems.Items.Count > 0) listItems.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The value of the chosen entry, or null when none is chosen.
        /// </summary>
        public object SelectedValue
        {
            get
            {
                DisplayValue<object> item = listItems.SelectedItem as DisplayValue<object>;
                return item != null ? item.Value : null;
            }
        }
    }
}
