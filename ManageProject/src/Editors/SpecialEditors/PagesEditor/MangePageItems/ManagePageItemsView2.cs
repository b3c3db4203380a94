/*
 * Builds the page dialog in code and turns control changes into the interface's events for an
 * outside handler. Each of the three panels is a PanelRow built by AddRow, which wires its tick,
 * size box, type list and content menu. UpdateRows enables a row's controls only while that row is
 * ticked, and the right tick only while center is ticked. The updating flag marks changes made by
 * code so EnableChanged and TypeChanged skip raising events. The preview is redrawn by asking
 * refreshPreview for a bitmap after ticks, size changes and header changes, and on load. The type
 * properties can select only among items already given through PanelTypes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ManageProject.Helpers;
using ValroRo.SiteModel;

namespace ManageProject.Editors.SpecialEditors.PagesEditor.MangePageItems
{
    /// <summary>
    /// The page dialog. Properties set by code raise no enable/disable events (only the user's
    /// ticks do), but a type set by code raises panelTypeChanging like a user's choice.
    /// </summary>
    public class ManagePageItemsView2 : Form, IManagePageItemsView
    {
        /// <summary>
        /// One panel's row: enable tick, size, type and the content button with its menu.
        /// </summary>
        private class PanelRow
        {
            /// <summary>
            /// Which panel this row edits; it is copied into every event argument the row raises.
            /// </summary>
            public EditingPanel Panel;
            public CheckBox Enable;
            public NumericUpDown Size;
            public ComboBox Type;
            public Button Content;
            /// <summary>
            /// The last accepted type, restored when a panelTypeChanging handler cancels a change.
            /// </summary>
            public PanelType LastType = PanelType.none;
        }

        private TextBox txtPageName = new TextBox() { Name = "txtPageName", Location = new Point(110, 12), Width = 300 };
        private CheckBox chkHeader = new CheckBox() { Name = "chkHeader", Text = "Header", Location = new Point(10, 40), AutoSize = true };
        private TextBox txtPathToHeader = new TextBox() { Name = "txtPathToHeader", Location = new Point(110, 40), Width = 300 };
        private CheckBox chkShowInFooter = new CheckBox() { Name = "chkShowInFooter", Text = "Show in footer menu", Location = new Point(110, 68), AutoSize = true };
        private TextBox txtSEOReference = new TextBox() { Name = "txtSEOReference", Location = new Point(110, 96), Width = 300 };
        private TextBox txtSEOTitle = new TextBox() { Name = "txtSEOTitle", Location = new Point(110, 124), Width = 300 };
        /// <summary>
        /// Shows the bitmap returned through refreshPreview; the previous bitmap is disposed when
        /// it is replaced.
        /// </summary>
        private PictureBox picPreview = new PictureBox() { Name = "picPreview", Location = new Point(10, 290), Size = new Size(300, 180), BorderStyle = BorderStyle.FixedSingle };
        private PanelRow left, center, right;
        /// <summary>
        /// True while code sets a tick or a type, so the change handlers don't report that change
        /// as a user action.
        /// </summary>
        private bool updating;

        public ManagePageItemsView2()
        {
            Text = "Page";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(540, 520);

            Button btnHeaderPreview = new Button() { Name = "btnHeaderPreview", Text = "Preview", Location = new Point(420, 39) };
            btnHeaderPreview.Click += delegate { if (generateHeaderPreview != null) generateHeaderPreview(this, EventArgs.Empty); };
            // The header path box is usable only while Header is ticked, and the preview is
            // redrawn because the header flag is part of its request.
            chkHeader.CheckedChanged += delegate { txtPathToHeader.Enabled = chkHeader.Checked; RefreshPreview(); };
            Button btnOK = new Button() { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(370, 485) };
            Button btnCancel = new Button() { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(455, 485) };
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            GroupBox grpPanels = new GroupBox() { Text = "Panels (enabled, width in px, type, content)", Location = new Point(10, 155), Size = new Size(520, 125) };
            // The rows are laid out 32 pixels apart inside the group box.
            left = AddRow(grpPanels, EditingPanel.Left, 25);
            center = AddRow(grpPanels, EditingPanel.Center, 57);
            right = AddRow(grpPanels, EditingPanel.Right, 89);
            // The left panel is always there.
            left.Enable.Enabled = false;

            Controls.AddRange(new Control[] {
                new Label() { Text = "Page name", Location = new Point(10, 15), AutoSize = true }, txtPageName,
                chkHeader, txtPathToHeader, btnHeaderPreview, chkShowInFooter,
                new Label() { Text = "SEO reference", Location = new Point(10, 99), AutoSize = true }, txtSEOReference,
                new Label() { Text = "SEO title", Location = new Point(10, 127), AutoSize = true }, txtSEOTitle,
                grpPanels, picPreview, btnOK, btnCancel });
            // Runs once with every row unticked, so all row controls and the right tick start
            // disabled.
            UpdateRows();
        }

        /// <summary>
        /// Builds one row at height y and returns it. Every handler closes over row, so each event
        /// carries that row's panel.
        /// </summary>
        private PanelRow AddRow(Control parent, EditingPanel panel, int y)
        {
            PanelRow row = new PanelRow() { Panel = panel };
            row.Enable = new CheckBox() { Name = "chk" + panel + "Panel", Text = panel.ToString(), Location = new Point(10, y), AutoSize = true };
            // Minimum stays at the default 0, so sizes range from 0 to 1000 in steps of 10.
            row.Size = new NumericUpDown() { Name = "num" + panel + "PanelSize", Location = new Point(100, y), Width = 70, Maximum = 1000, Increment = 10 };
            // DropDownList allows only listed types to be picked, and DisplayMember shows each
            // item's Display text.
            row.Type = new ComboBox() { Name = "cmb" + panel + "PanelType", Location = new Point(180, y), Width = 220, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Display" };
            row.Content = new Button() { Name = "btn" + panel + "PanelContent", Text = "Content...", Location = new Point(410, y - 1), Width = 95 };

            ContextMenuStrip menu = new ContextMenuStrip() { Name = "mnu" + panel + "PanelContent" };
            // The event is passed as a lambda that reads the field when the item is clicked, so
            // subscribers added after the row was built are still reached.
            ToolStripItem edit = AddItem(menu, "mnuEditContent", "Edit content", row, () => editContent);
            ToolStripItem empty = AddItem(menu, "mnuCreateEmptyContent", "Create empty content", row, () => createEmptyContent);
            ToolStripItem byTemplate = AddItem(menu, "mnuCreateContentByTemplate", "Create content by template", row, () => createContentByTemplate);
            ToolStripItem reference = AddItem(menu, "mnuSetReference", "Use content of another panel...", row, () => setReference);
            ToolStripItem copy = AddItem(menu, "mnuCopyFromAnother", "Copy content from another file...", row, () => copyFromAnother);
            // Before the menu opens, every item starts enabled and beforePopup may switch some
            // off. With no subscriber, all items stay enabled.
            menu.Opening += delegate(object sender, CancelEventArgs e)
            {
                PopupEditPanelContentEventArgs args = new PopupEditPanelContentEventArgs()
                {
                    editingPanel = row.Panel, EditContent = true, CreateEmpty = true, CreateByTemplate = true, SetReference = true
                };
                if (beforePopup != null)
                    beforePopup(this, args);
                edit.Enabled = args.EditContent;
                empty.Enabled = args.CreateEmpty;
                byTemplate.Enabled = args.CreateByTemplate;
                // The SetReference flag controls both the reference item and the copy item.
                reference.Enabled = copy.Enabled = args.SetReference;
            };
            row.Content.ContextMenuStrip = menu;
            // A left click opens the menu just below the button, and a right click opens it
            // through ContextMenuStrip. Both paths go through Opening.
            row.Content.Click += delegate { menu.Show(row.Content, new Point(0, row.Content.Height)); };

            row.Enable.CheckedChanged += delegate { EnableChanged(row); };
            row.Size.ValueChanged += delegate { RefreshPreview(); };
            // SelectedIndexChanged also fires when code selects an item, which is why TypeChanged
            // checks updating.
            row.Type.SelectedIndexChanged += delegate { TypeChanged(row); };
            parent.Controls.AddRange(new Control[] { row.Enable, row.Size, row.Type, row.Content });
            return row;
        }

        /// <summary>
        /// Adds a menu item whose click raises the event read through handler with this row's
        /// panel. Nothing happens if no one has subscribed.
        /// </summary>
        private ToolStripItem AddItem(ContextMenuStrip menu, string name, string text, PanelRow row, Func<EventHandler<EditingPanelEventArgs>> handler)
        {
            ToolStripItem item = menu.Items.Add(text);
            item.Name = name;
            item.Click += delegate
            {
                if (handler() != null)
                    handler()(this, new EditingPanelEventArgs() { editingPanel = row.Panel });
            };
            return item;
        }

        private void UpdateRows()
        {
            // Each row's size, type and content controls follow its tick. For example, unticking
            // center disables those three controls.
            foreach (PanelRow row in new PanelRow[] { left, center, right })
                row.Size.Enabled = row.Type.Enabled = row.Content.Enabled = row.Enable.Checked;
            // Right can be ticked only while center is ticked. Unticking center disables the right
            // tick but leaves its check state as it was.
            right.Enable.Enabled = center.Enable.Checked;
        }

        /// <summary>
        /// Runs on every tick change, from the user or from SetEnable. The rows and preview always
        /// update, but events are raised only for changes not made by code.
        /// </summary>
        private void EnableChanged(PanelRow row)
        {
            UpdateRows();
            if (!updating)
            {
                EventHandler handler;
                // The left row raises no event.
                if (row == center)
                    handler = center.Enable.Checked ? enableCenterPanel : disableCenterPanel;
                else if (row == right)
                    handler = right.Enable.Checked ? enableRightPanel : disableRightPanel;
                else
                    handler = null;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }
            RefreshPreview();
        }

        /// <summary>
        /// Asks panelTypeChanging about a new type, then either restores the previous type or
        /// records the new one as accepted.
        /// </summary>
        private void TypeChanged(PanelRow row)
        {
            if (updating)
                return;
            PanelType newType = GetRowType(row);
            PanelTypeChangingEventArgs e = new PanelTypeChangingEventArgs() { editingPanel = row.Panel, newType = newType };
            if (panelTypeChanging != null)
                panelTypeChanging(this, e);
            // The restore goes through SetType, so reselecting the old item does not re-enter this
            // check.
            if (e.Cancel)
                SetType(row, row.LastType);
            else
                row.LastType = newType;
        }

        /// <summary>
        /// No selection, or an item that isn't a DisplayValue&lt;object&gt;, counts as none.
        /// Otherwise Value must hold a PanelType.
        /// </summary>
        private PanelType GetRowType(PanelRow row)
        {
            DisplayValue<object> item = row.Type.SelectedItem as DisplayValue<object>;
            return item == null ? PanelType.none : (PanelType)item.Value;
        }

        /// <summary>
        /// Selects a type without raising panelTypeChanging.
        /// </summary>
        private void SetType(PanelRow row, PanelType type)
        {
            updating = true;
            SelectType(row, type);
            row.LastType = type;
            updating = false;
        }

        private static void SelectType(PanelRow row, PanelType type)
        {
            // Compares each item's boxed value with the type. A type not in the list leaves the
            // selection as it was.
            foreach (DisplayValue<object> item in row.Type.Items)
                if (type.Equals(item.Value))
                    row.Type.SelectedItem = item;
        }

        /// <summary>
        /// Setting Checked fires CheckedChanged synchronously, so EnableChanged runs while updating
        /// is true: it raises no event but still updates the rows and the preview.
        /// </summary>
        private void SetEnable(PanelRow row, bool value)
        {
            updating = true;
            row.Enable.Checked = value;
            updating = false;
        }

        private static void SetSize(PanelRow row, int value)
        {
            // Clamps the value into the box's range, since NumericUpDown rejects out-of-range
            // values. For example, 1500 becomes 1000 and -5 becomes 0.
            row.Size.Value = Math.Max(row.Size.Minimum, Math.Min(row.Size.Maximum, value));
        }

        private void RefreshPreview()
        {
            // Without a subscriber, the picture stays as it is.
            if (refreshPreview == null)
                return;
            // Size carries the picture box's width and height as a Point, for example 300 by 180
            // for the box as built.
            PreviewEventArgs e = new PreviewEventArgs()
            {
                Size = new Point(picPreview.Width, picPreview.Height),
                EnableHeader = HeaderEnable,
                EnableCenterPanel = CenterPanelEnable,
                EnableRightPanel = RightPanelEnable,
                WidthLeftPanel = LeftPanelSize,
                WidthCenterPanel = CenterPanelSize,
                WidthRightPanel = RightPanelSize
            };
            refreshPreview(this, e);
            // The old image is disposed only after the box shows the new one, and not when the
            // handler returned the same bitmap again.
            Image old = picPreview.Image;
            picPreview.Image = e.Bitmap;
            if (old != null && old != e.Bitmap)
                old.Dispose();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Requests a picture once the form first loads, after any values set through the
            // properties.
            RefreshPreview();
        }

        #region IManagePageItemsView Members

        public string PageName { get { return txtPageName.Text; } set { txtPageName.Text = value; } }
        public bool HeaderEnable { get { return chkHeader.Checked; } set { chkHeader.Checked = value; } }
        public string PathToHeader { get { return txtPathToHeader.Text; } set { txtPathToHeader.Text = value; } }
        public bool ShowInFooter { get { return chkShowInFooter.Checked; } set { chkShowInFooter.Checked = value; } }
        public string SEOReference { get { return txtSEOReference.Text; } set { txtSEOReference.Text = value; } }
        public string SEOTitle { get { return txtSEOTitle.Text; } set { txtSEOTitle.Text = value; } }

        public List<DisplayValue<object>> PanelTypes
        {
            set
            {
                foreach (PanelRow row in new PanelRow[] { left, center, right })
                {
                    // Items are appended to each row rather than replacing its existing items.
                    row.Type.Items.AddRange(value.ToArray());
                    // A panel enabled later starts with the first type rather than none.
                    if (value.Count > 0)
                        SetType(row, (PanelType)value[0].Value);
                }
            }
        }

        public bool LeftPanelEnable { get { return left.Enable.Checked; } set { SetEnable(left, value); } }
        /// <summary>
        /// Size setters clamp through SetSize, so 1200 shows as 1000. Type setters leave LastType
        /// to TypeChanged, which updates it when the change isn't cancelled.
        /// </summary>
        public int LeftPanelSize { get { return (int)left.Size.Value; } set { SetSize(left, value); } }
        public PanelType LeftPanelType { get { return GetRowType(left); } set { SelectType(left, value); } }
        public bool CenterPanelEnable { get { return center.Enable.Checked; } set { SetEnable(center, value); } }
        public int CenterPanelSize { get { return (int)center.Size.Value; } set { SetSize(center, value); } }
        public PanelType CenterPanelType { get { return GetRowType(center); } set { SelectType(center, value); } }
        public bool RightPanelEnable { get { return right.Enable.Checked; } set { SetEnable(right, value); } }
        public int RightPanelSize { get { return (int)right.Size.Value; } set { SetSize(right, value); } }
        public PanelType RightPanelType { get { return GetRowType(right); } set { SelectType(right, value); } }

        public event EventHandler enableCenterPanel;
        public event EventHandler disableCenterPanel;
        public event EventHandler enableRightPanel;
        public event EventHandler disableRightPanel;
        public event EventHandler<PanelTypeChangingEventArgs> panelTypeChanging;
        public event EventHandler<PopupEditPanelContentEventArgs> beforePopup;
        public event EventHandler<EditingPanelEventArgs> editContent;
        public event EventHandler<EditingPanelEventArgs> createEmptyContent;
        public event EventHandler<EditingPanelEventArgs> createContentByTemplate;
        public event EventHandler<EditingPanelEventArgs> setReference;
        public event EventHandler<EditingPanelEventArgs> copyFromAnother;
        public event EventHandler generateHeaderPreview;
        public event EventHandler<PreviewEventArgs> refreshPreview;

        #endregion
    }
}
