// Stands in for DevExpress.XtraBars (bar manager, items, popup menu) and DevExpress.XtraBars.Alerter, which
// can't be had here: a PopupMenu shows its items in a Windows Forms ContextMenuStrip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public class ItemClickEventArgs : EventArgs
    {
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItem : Component
    {
        public string Caption { get; set; }
        public bool Enabled { get; set; } = true;
        public int Id { get; set; }
        /// <summary>Index into the manager's Images.</summary>
        public int ImageIndex { get; set; } = -1;
        public string Name { get; set; }

        public event ItemClickEventHandler ItemClick;

        internal void PerformClick()
        {
            // The event args are empty here, unlike DevExpress, whose ItemClickEventArgs names the
            // clicked item and link, so a handler shared by several items can't tell which one was
            // clicked.
            ItemClick?.Invoke(this, new ItemClickEventArgs());
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    /// <summary>Docking place for bars; the stand-in has no bars, so it stays empty.</summary>
    public class BarDockControl : Control
    {
    }

    public class BarDockControlCollection : List<BarDockControl>
    {
    }

    public class BarItemCollection : List<BarItem>
    {
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container)
        {
            container?.Add(this);
        }

        public BarDockControlCollection DockControls { get; } = new BarDockControlCollection();
        public Control Form { get; set; }
        /// <summary>An ImageCollection the items' ImageIndex refers to.</summary>
        public object Images { get; set; }
        public BarItemCollection Items { get; } = new BarItemCollection();
        public int MaxItemId { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public class LinksInfo : List<LinkPersistInfo>
    {
    }

    public class PopupMenu : Component, ISupportInitialize
    {
        private ContextMenuStrip menu;

        public PopupMenu(IContainer container)
        {
            container?.Add(this);
        }

        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarManager Manager { get; set; }
        public string Name { get; set; }

        /// <summary>Shows the linked items at screen point p, with their current Caption, Enabled and image.</summary>
        public void ShowPopup(Point p)
        {
            if (menu == null) menu = new ContextMenuStrip();
            menu.Items.Clear();
            ImageCollection images = Manager?.Images as ImageCollection;
            foreach (LinkPersistInfo link in LinksPersistInfo)
            {
                BarItem item = link.Item;
                ToolStripMenuItem mi = new ToolStripMenuItem(item.Caption, images?.Images[item.ImageIndex]) { Enabled = item.Enabled };
                mi.Click += (s, e) => item.PerformClick();
                menu.Items.Add(mi);
            }
            menu.Show(p);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) menu?.Dispose();
            base.Dispose(disposing);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraBars.Alerter
{
    /// <summary>What a news alert shows: caption, text and image; Tag identifies the news item.</summary>
    public class AlertInfo
    {
        public AlertInfo(string caption, string text, Image image)
        {
            Caption = caption;
            Text = text;
            Image = image;
        }

        public string Caption { get; }
        public string Text { get; }
        public Image Image { get; }
        public object Tag { get; set; }
    }

    public class AlertClickEventArgs : EventArgs
    {
        internal AlertClickEventArgs(AlertInfo info)
        {
            Info = info;
        }

        public AlertInfo Info { get; }
    }

    public delegate void AlertClickEventHandler(object sender, AlertClickEventArgs e);

    /// <summary>
    /// Shows an AlertInfo in a small window at the bottom right of the screen (newer alerts above older
    /// ones) for seven seconds; clicking it raises AlertClick and closes it, the x closes it only.
    /// </summary>
    public class AlertControl : Component
    {
        private readonly List<Form> open = new List<Form>();

        public event AlertClickEventHandler AlertClick;

        public void Show(Form owner, AlertInfo info)
        {
            Form alert = new Form
            {
                FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, TopMost = true,
                StartPosition = FormStartPosition.Manual, Size = new Size(320, 96), BackColor = SystemColors.Info,
                Cursor = Cursors.Hand
            };
            PictureBox picture = new PictureBox { Image = info.Image, SizeMode = PictureBoxSizeMode.Zoom, Bounds = new Rectangle(8, 8, 80, 80) };
            Label caption = new Label { Text = info.Caption, Font = new Font(alert.Font, FontStyle.Bold), Bounds = new Rectangle(96, 8, 196, 20), AutoEllipsis = true };
            Label text = new Label { Text = info.Text, Bounds = new Rectangle(96, 30, 216, 58), AutoEllipsis = true };
            Label close = new Label { Text = "x", Bounds = new Rectangle(298, 4, 16, 16), TextAlign = ContentAlignment.MiddleCenter, Cursor = Cursors.Default };
            alert.Controls.AddRange(new Control[] { picture, caption, text, close });
            EventHandler clicked = (s, e) =>
            {
                alert.Close();
                AlertClick?.Invoke(this, new AlertClickEventArgs(info));
            };
            foreach (Control c in new Control[] { alert, picture, caption, text }) c.Click += clicked;
            close.Click += (s, e) => alert.Close();
            Timer timer = new Timer { Interval = 7000 };
            timer.Tick += (s, e) => alert.Close();
            alert.FormClosed += (s, e) => { timer.Dispose(); open.Remove(alert); };

            Rectangle area = Screen.FromControl(owner ?? alert).WorkingArea;
            alert.Location = new Point(area.Right - alert.Width - 8, area.Bottom - (alert.Height + 8) * (open.Count + 1));
            open.Add(alert);
            alert.Show(owner);
            timer.Start();
        }
    }
}
