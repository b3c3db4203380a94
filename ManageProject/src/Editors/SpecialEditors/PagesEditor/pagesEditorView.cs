/*
 * Shows a site's pages model as a three-level tree (a root, its pages, and each page's subpages)
 * and turns button clicks, popup-menu items, double-clicks and drag-and-drop into events that
 * carry the model object of the selected node. The control never edits the model itself; listeners
 * of the events do. Setting the pages property draws the tree and also redraws it whenever the
 * model raises PropertyChanged. The kind of object in a node's Tag picks the event. A page node
 * maps to the menu-item events. A subpage node maps to the page events, and the root node maps to
 * adding a menu item.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using ValroRo.SiteModel.pages.xml;

namespace ManageProject.Editors.SpecialEditors.PagesEditor
{
    public partial class pagesEditorView : DevExpress.XtraEditors.XtraUserControl, IPagesEditorView
    {
        #region properties

        /// <summary>
        /// Raised for both page and subpage selections, by the add button and by the popup item.
        /// The delete and edit page events are raised only for subpage nodes.
        /// </summary>
        public event EventHandler<ChangePageEventArgs> addPage;

        public event EventHandler<ChangePageEventArgs> deletePage;

        public event EventHandler<ChangePageEventArgs> editPage;

        /// <summary>
        /// Raised by the add button when the root or nothing is selected. The delete and edit
        /// menu-item events are raised only for page nodes.
        /// </summary>
        public event EventHandler<ChangePageEventArgs> addMenuItem;

        public event EventHandler<ChangePageEventArgs> deleteMenuItem;

        public event EventHandler<ChangePageEventArgs> editMenuItem;

        public event EventHandler<ChangePageEventArgs> moveUp;

        public event EventHandler<ChangePageEventArgs> moveDown;
        /// <summary>
        /// Carries the Tags of the dragged node and of the node under the drop point. The root
        /// node's Tag is null, so dropping on the root gives a null targetObject.
        /// </summary>
        public event EventHandler<DragDropEventArgs> dragndrop;
        public Control View
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Each raise helper does nothing when no listener is attached.
        /// </summary>
        protected void OnAddPage(object sender, ChangePageEventArgs e)
        {
            if (addPage != null)
                addPage(sender, e);
        }

        protected void OnDeletePage(object sender, ChangePageEventArgs e)
        {
            if (deletePage != null)
                deletePage(sender, e);
        }

        protected void OnEditPage(object sender, ChangePageEventArgs e)
        {
            if (editPage != null)
                editPage(sender, e);
        }

        protected void OnAddMenuItem(object sender, ChangePageEventArgs e)
        {
            if (addMenuItem != null)
                addMenuItem(sender, e);
        }

        protected void OnDeleteMenuItem(object sender, ChangePageEventArgs e)
        {
            if (deleteMenuItem != null)
                deleteMenuItem(sender, e);
        }

        protected void OnEditMenuItem(object sender, ChangePageEventArgs e)
        {
            if (editMenuItem != null)
                editMenuItem(sender, e);
        }

        protected void OnMoveUp(object sender, ChangePageEventArgs e)
        {
            if (moveUp != null)
                moveUp(sender, e);
        }

        protected void OnMoveDown(object sender, ChangePageEventArgs e)
        {
            if (moveDown != null)
                moveDown(sender, e);
        }
        protected void OnDragNDrop(object sender, DragDropEventArgs e)
        {
            if (dragndrop != null) dragndrop(sender, e);
        }
        /// <summary>
        /// Rebuilds the whole tree from scratch: a root "SiteMap" node with no Tag, one child per
        /// page, and one grandchild per subpage. Each node's Tag holds the model object, and every
        /// handler in this panel uses the Tag to tell root, page and subpage apart. Focus comes
        /// back to the node whose Tag is the same object as before, so it survives a rebuild only
        /// if the model keeps the same instances. Any exception is swallowed, which can leave the
        /// tree half built; a begun unbound load is still ended.
        /// </summary>
        private void RefreshTreeList(pages _pages)
        {
            // True only between BeginUnboundLoad and its matching EndUnboundLoad, so the catch
            // closes a load that is still open and never closes one twice.
            bool unboundLoad = false;
            try
            {
                // Read before Nodes.Clear, because clearing the nodes drops the focused node.
                object oldselected = null;
                if (treePages.FocusedNode != null)
                {
                    TreeListNode node = treePages.FocusedNode;
                    oldselected = node.Tag;
                }

                treePages.BeginUpdate();
                treePages.Columns.Clear();
                treePages.Nodes.Clear();
                treePages.Columns.Add();
                treePages.Columns[0].Caption = "Site map";
                treePages.Columns[0].VisibleIndex = 0;


                // The update block covers only the clearing and the new column. Nodes are added
                // inside the unbound load below.
                treePages.EndUpdate();

                treePages.BeginUnboundLoad();
                unboundLoad = true;
                // The root gets no Tag. That null Tag is how the menu, the edit and remove buttons
                // and the image handler recognise it.
                TreeListNode rootNode = treePages.AppendNode(new object[] { "SiteMap" }, null);

                // Items in Pages that are not of type page are skipped.
                foreach (object node in _pages.Pages)
                {
                    if (node is page)
                    {
                        page p = (page)node;
                        if (p != null)
                        {
                            TreeListNode pageNode = treePages.AppendNode(new object[] { p.name }, rootNode);
                            pageNode.Tag = p;
                            if (object.ReferenceEquals(p, oldselected))
                                treePages.SetFocusedNode(pageNode);
                            if (p.SubPages != null && p.SubPages.Count > 0)
                            {
                                int i = 0;
                                foreach (subpage sub in p.SubPages)
                                {
                                    string def = "";
                                    // Only the caption is marked. For subpages A and B the nodes
                                    // read "A (default)" and "B", and their Tags hold the subpage
                                    // objects unchanged.
                                    if (i == 0) def = " (default)";
                                    TreeListNode spageNode = treePages.AppendNode(new object[] { sub.name + def }, pageNode);
                                    spageNode.Tag = sub;
                                    if (object.ReferenceEquals(sub, oldselected))
                                        treePages.SetFocusedNode(spageNode);

                                    i++;
                                }
                            }
                        }
                    }
                }
                // The designer hides expand buttons (ShowButtons = false), so without this call
                // the user could not open the nodes.
                treePages.ExpandAll();
                // Cleared before the call, so that if EndUnboundLoad throws, the catch does not
                // call it again.
                unboundLoad = false;
                treePages.EndUnboundLoad();
            }
            catch (Exception)
            {
                if (unboundLoad)
                    treePages.EndUnboundLoad();
            }
        }
        /// <summary>
        /// Write-only. The tree is drawn at once and redrawn on every PropertyChanged raised by the
        /// assigned model. A null value throws when the handler is attached.
        /// </summary>
        public pages pages
        {
            set
            {
                RefreshTreeList(value);
                value.PropertyChanged += delegate(object sender, PropertyChangedEventArgs e)
                {
                    try
                    {
                        // Redraws from the sender, so the tree shows the object that raised the
                        // event. Errors during the redraw are swallowed.
                        if (sender is pages)
                        {
                            pages p = (pages)sender;
                            RefreshTreeList(p);
                        }
                    }
                    catch (Exception)
                    {
                    }
                };

            }
        }
        #endregion


        public pagesEditorView()
        {
            InitializeComponent();

            // Cancels every in-place editor, so node captions cannot be typed over. All changes go
            // through the events.
            treePages.ShowingEditor += delegate(object sender, System.ComponentModel.CancelEventArgs e)
            {
                e.Cancel = true;
            };

            treePages.MouseUp += delegate(object sender, MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Right)
                {
                    // Control.MousePosition is in screen coordinates. It is converted to tree
                    // coordinates before the hit test.
                    Point point = this.treePages.PointToClient(Control.MousePosition);
                    TreeListHitInfo hitInfo = treePages.CalcHitInfo(point);

                    // The menu opens only when a node cell is hit. Right-clicking empty space does
                    // nothing.
                    if (hitInfo.HitInfoType == HitInfoType.Cell)
                    {
                        // Focuses the clicked node so that the menu items act on it through
                        // GetEventArgs.
                        treePages.FocusedNode = hitInfo.Node;
                        // A Tag is null, a page or a subpage, so at most one of these blocks runs.
                        // The root allows only adding a menu item. A page allows adding a page and
                        // editing or deleting the menu item. A subpage allows editing or deleting
                        // the page.
                        if (hitInfo.Node.Tag == null)
                        {
                            btnAddNewPage.Enabled = false;
                            btnEditCurrentPage.Enabled = false;
                            btnDeletePage.Enabled = false;
                            btnAddMenuItem.Enabled = true;
                            btnEditMenuItem.Enabled = false;
                            btnDeleteMenuItem.Enabled = false;
                        }
                        if (hitInfo.Node.Tag is page)
                        {
                            btnAddNewPage.Enabled = true;
                            btnEditCurrentPage.Enabled = false;
                            btnDeletePage.Enabled = false;
                            btnAddMenuItem.Enabled = false;
                            btnEditMenuItem.Enabled = true;
                            btnDeleteMenuItem.Enabled = true;
                        }
                        if (hitInfo.Node.Tag is subpage)
                        {
                            btnAddNewPage.Enabled = false;
                            btnEditCurrentPage.Enabled = true;
                            btnDeletePage.Enabled = true;
                            btnAddMenuItem.Enabled = false;
                            btnEditMenuItem.Enabled = false;
                            btnDeleteMenuItem.Enabled = false;
                        }

                        popupMenu1.ShowPopup(Control.MousePosition);
                    }
                }


            };
        }



        /// <summary>
        /// Reads the first selected node rather than the focused one. With no selection, or with
        /// the root selected, both page and subpage stay null. Because a node has one Tag, at most
        /// one of them is ever set.
        /// </summary>
        public ChangePageEventArgs GetEventArgs()
        {
            ChangePageEventArgs e = new ChangePageEventArgs();

            if (treePages.Selection.Count > 0)
            {
                if (treePages.Selection[0].Tag is page)
                    e.page = (page)treePages.Selection[0].Tag;
                if (treePages.Selection[0].Tag is subpage)
                    e.subpage = (subpage)treePages.Selection[0].Tag;
            }
            return e;

        }


        private void btnAddPage_Click(object sender, EventArgs e)
        {
            OnAddPage(this, GetEventArgs());
        }



        /// <summary>
        /// The popup enables this item only on page nodes, so e.page is set here.
        /// </summary>
        private void btnAddNewPage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OnAddPage(this, GetEventArgs());
        }

        private void btnDeletePage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            OnDeletePage(this, GetEventArgs());
        }

        private void btnEditCurrentPage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            OnEditPage(this, GetEventArgs());
        }




        private void btnAddMenuItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            OnAddMenuItem(this, GetEventArgs());
        }

        private void btnEditMenuItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            OnEditMenuItem(this, GetEventArgs());
        }

        private void btnDeleteMenuItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            OnDeleteMenuItem(this, GetEventArgs());
        }

        /// <summary>
        /// A subpage raises editPage and a page raises editMenuItem. The root raises nothing.
        /// Expanding before and after keeps the tree fully open whatever the double-click toggled.
        /// </summary>
        private void treePages_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            treePages.ExpandAll();
            ChangePageEventArgs arg = GetEventArgs();
            if (arg.subpage != null)
                OnEditPage(this, arg);
            if (arg.page != null)
                OnEditMenuItem(this, arg);
            treePages.ExpandAll();
        }

        /// <summary>
        /// Selecting subpage A raises addPage with subpage = A and page null. With no page or
        /// subpage selected, addMenuItem is raised with both null.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            ChangePageEventArgs arg = GetEventArgs();
            if (arg.page != null)
            {
                OnAddPage(this, arg);
                return;
            }
            if (arg.subpage != null)
            {
                OnAddPage(this, arg);
                return;
            }
            OnAddMenuItem(this, arg);
        }

        /// <summary>
        /// A page raises deleteMenuItem and a subpage raises deletePage. The root or an empty
        /// selection raises nothing.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            ChangePageEventArgs arg = GetEventArgs();
            if (arg.page != null)
            {
                OnDeleteMenuItem(this, arg);
                return;
            }
            if (arg.subpage != null)
            {
                OnDeletePage(this, arg);
                return;
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            ChangePageEventArgs arg = GetEventArgs();
            if (arg.subpage != null)
                OnEditPage(this, arg);
            if (arg.page != null)
                OnEditMenuItem(this, arg);
        }

        /// <summary>
        /// Raised for any selection, including the root or none. Listeners may receive arguments
        /// with both page and subpage null.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            OnMoveUp(this, GetEventArgs());
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            OnMoveDown(this, GetEventArgs());
        }


        private void treePages_DragDrop(object sender, DragEventArgs e)
        {

            TreeList tl = sender as TreeList;
            // DragEventArgs X and Y are screen coordinates. They are converted before the hit test
            // that finds the target node.
            Point p = tl.PointToClient(new Point(e.X, e.Y));
            TreeListNode dragObject = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
            TreeListNode targetObject = tl.CalcHitInfo(p).Node;
            
            // Dropping on empty space gives no target node, so no event is raised.
            if (dragObject != null && targetObject != null)
                OnDragNDrop(this,new DragDropEventArgs(){targetObject = targetObject.Tag, dragObject = dragObject.Tag });
            // Setting the effect to None keeps the tree from moving the node itself, even though
            // DragNodes is on. Any reordering is left to the dragndrop listener.
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// The indices match the keys in imageCollection1: 0 sitemap, 1 folder, 2 doc. Any node
        /// whose Tag is not a page or a subpage, including the root, gets 0.
        /// </summary>
        private void treePages_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            if (e.Node.Tag is page)
            {//folder
                e.NodeImageIndex = 1;
                return;
            }
            if (e.Node.Tag is subpage)
            {//document
                e.NodeImageIndex = 2;
                return;
            }
            //site map
            e.NodeImageIndex = 0;
        }

        private void treePages_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            
        }
    }
}
