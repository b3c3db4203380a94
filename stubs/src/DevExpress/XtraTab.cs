// Stands in for DevExpress.XtraTab, which can't be had here: a Windows Forms TabControl with its pages.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
    }

    public class XtraTabPageCollection
    {
        private readonly TabControl owner;

        internal XtraTabPageCollection(TabControl owner)
        {
            this.owner = owner;
        }

        public void AddRange(XtraTabPage[] pages)
        {
            owner.TabPages.AddRange(pages);
        }
    }

    /// <summary>
    /// Unlike DevExpress, whose XtraTabControl is not a Windows Forms TabControl, this stub
    /// inherits TabControl, so the base TabPages and SelectedTab are reachable as well.
    /// </summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private XtraTabPage pendingPage;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
        }

        public new XtraTabPageCollection TabPages { get; }

        /// <summary>A page not added yet is selected once it is (EndInit).</summary>
        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                pendingPage = value;
                if (base.TabPages.Contains(value)) SelectedTab = value;
            }
        }

        public int SelectedTabPageIndex
        {
            get { return SelectedIndex; }
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit()
        {
            if (pendingPage != null && base.TabPages.Contains(pendingPage)) SelectedTab = pendingPage;
        }
    }
}
