// Stands in for DevExpress.XtraEditors (forms, panels, labels, buttons and editors), which can't be had here:
// each editor is the matching plain Windows Forms control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, MiddleCenter }

    public class XtraForm : Form
    {
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Appearance = new AppearanceObject(this);
        }

        public AppearanceObject Appearance { get; }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject(this);
        }

        public AppearanceObject Appearance { get; }
    }

    /// <summary>A button; with ImageLocation.MiddleCenter it shows only its image, centred.</summary>
    public class SimpleButton : Button
    {
        private System.Windows.Forms.ToolTip toolTip;
        private bool imageOnly;

        public SimpleButton()
        {
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public ImageLocation ImageLocation
        {
            // This property can only be set here, while DevExpress also lets it be read.
            set
            {
                imageOnly = value == ImageLocation.MiddleCenter;
                ImageAlign = imageOnly ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
                Invalidate();
            }
        }

        /// <summary>Empty while only the image is shown, so the button draws no text.</summary>
        public override string Text
        {
            get { return imageOnly ? "" : base.Text; }
            set { base.Text = value; }
        }

        public string ToolTip
        {
            set
            {
                if (toolTip == null) toolTip = new System.Windows.Forms.ToolTip();
                toolTip.SetToolTip(this, value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip?.Dispose();
            base.Dispose(disposing);
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public new BorderStyles BorderStyle
        {
            // Any value other than NoBorder gives a single-line border here, and the property
            // can't be read. In DevExpress, each BorderStyles value has its own look.
            set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A panel with a caption band at its top; children are laid out below the band.</summary>
    public class GroupControl : PanelControl
    {
        private const int CaptionHeight = 20;

        public GroupControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        [Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = base.DisplayRectangle;
                return new Rectangle(r.X, r.Y + CaptionHeight, r.Width, Math.Max(0, r.Height - CaptionHeight));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle band = new Rectangle(0, 0, ClientSize.Width, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.ControlDark, band);
            TextRenderer.DrawText(e.Graphics, Text, new Font(Font, FontStyle.Bold), new Rectangle(4, 0, band.Width - 4, band.Height),
                SystemColors.ControlLightLight, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }

    public class XtraScrollableControl : Panel
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; }
    }

    /// <summary>Radio buttons, one per Properties.Items entry, stacked top to bottom; none is selected at first.</summary>
    public class RadioGroup : Panel
    {
        private readonly List<RadioButton> buttons = new List<RadioButton>();

        public RadioGroup()
        {
            Properties = new RepositoryItemRadioGroup(this);
            Properties.Changed += (s, e) => BuildItems();
        }

        public RepositoryItemRadioGroup Properties { get; }

        public int SelectedIndex
        {
            get { return buttons.FindIndex(b => b.Checked); }
        }

        public event EventHandler SelectedIndexChanged;

        private void BuildItems()
        {
            foreach (RadioButton b in buttons) { Controls.Remove(b); b.Dispose(); }
            buttons.Clear();
            foreach (RadioGroupItem item in Properties.Items)
            {
                RadioButton b = new RadioButton { Text = item.Description, AutoCheck = true };
                b.CheckedChanged += (s, e) => { if (((RadioButton)s).Checked) SelectedIndexChanged?.Invoke(this, EventArgs.Empty); };
                buttons.Add(b);
                Controls.Add(b);
            }
            PerformLayout();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (buttons.Count != Properties.Items.Count) BuildItems();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (buttons.Count == 0) return;
            int h = ClientSize.Height / buttons.Count;
            for (int i = 0; i < buttons.Count; i++)
                buttons[i].SetBounds(4, i * h, Math.Max(0, ClientSize.Width - 8), h);
        }
    }

    /// <summary>A text box with a button (one per Properties.Buttons entry) at its right that raises ButtonClick.</summary>
    public class ButtonEdit : UserControl
    {
        private readonly TextBox textBox = new TextBox { Dock = DockStyle.Fill };
        private readonly List<Button> buttons = new List<Button>();

        public ButtonEdit()
        {
            Properties = new RepositoryItemButtonEdit(this);
            Properties.Changed += (s, e) => Sync();
            textBox.TextChanged += (s, e) => OnTextChanged(e);
            Controls.Add(textBox);
        }

        public RepositoryItemButtonEdit Properties { get; }

        public event ButtonPressedEventHandler ButtonClick;

        [Browsable(true)]
        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        private void Sync()
        {
            textBox.ReadOnly = Properties.ReadOnly;
            foreach (Button b in buttons) { Controls.Remove(b); b.Dispose(); }
            buttons.Clear();
            foreach (EditorButton eb in Properties.Buttons)
            {
                Button b = new Button { Text = "...", Dock = DockStyle.Right, Width = Math.Max(24, Height) };
                // Every button shows "..." and the event args are empty here. In DevExpress, the
                // EditorButton's kind sets its glyph and ButtonPressedEventArgs names the pressed
                // button, so a handler there can tell buttons apart.
                b.Click += (s, e) => ButtonClick?.Invoke(this, new ButtonPressedEventArgs());
                buttons.Add(b);
                Controls.Add(b);
            }
            textBox.BringToFront();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (buttons.Count != Properties.Buttons.Count) Sync();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            foreach (Button b in buttons) b.Width = Math.Max(24, Height);
            base.OnLayout(e);
        }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder }

    public class EditorButton
    {
    }

    public class EditorButtonCollection : List<EditorButton>
    {
    }

    public class ButtonPressedEventArgs : EventArgs
    {
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; }
        public string Description { get; }
    }

    public class RadioGroupItemCollection : List<RadioGroupItem>
    {
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor; EndInit (as the designer code calls it) applies them to the editor.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool readOnly;

        public RepositoryItem() : this(null)
        {
        }

        internal RepositoryItem(Control owner)
        {
            Appearance = new AppearanceObject(owner);
        }

        internal event EventHandler Changed;

        public AppearanceObject Appearance { get; }
        public string Name { get; set; }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnChanged(); } }

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { OnChanged(); }
    }

    public class RepositoryItemButtonEdit : RepositoryItem
    {
        internal RepositoryItemButtonEdit(Control owner) : base(owner) { }

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly Control owner;

        internal RepositoryItemCheckEdit(Control owner) : base(owner) { this.owner = owner; }

        public string Caption { get { return owner.Text; } set { owner.Text = value; } }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        internal RepositoryItemRadioGroup(Control owner) : base(owner) { }

        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
    }

    /// <summary>Shows a column's Image values as pictures (see GridControl).</summary>
    public class RepositoryItemPictureEdit : RepositoryItem
    {
    }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
    }
}
