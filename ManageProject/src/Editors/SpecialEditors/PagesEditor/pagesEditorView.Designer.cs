namespace ManageProject.Editors.SpecialEditors.PagesEditor
{
    partial class pagesEditorView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pagesEditorView));
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.treePages = new DevExpress.XtraTreeList.TreeList();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.pnlButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnDown = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this.btnUp = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection2 = new DevExpress.Utils.ImageCollection(this.components);
            this.btnAddNewPage = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeletePage = new DevExpress.XtraBars.BarButtonItem();
            this.btnEditCurrentPage = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeleteMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.btnEditMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treePages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.groupControl2);
            this.groupControl1.Controls.Add(this.pnlButtons);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(288, 293);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Pages wizard";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.treePages);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Location = new System.Drawing.Point(2, 66);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(284, 225);
            this.groupControl2.TabIndex = 2;
            this.groupControl2.Text = "Pages tree";
            // 
            // treePages
            // 
            this.treePages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treePages.Location = new System.Drawing.Point(2, 22);
            this.treePages.Name = "treePages";
            this.treePages.OptionsBehavior.DragNodes = true;
            this.treePages.OptionsSelection.UseIndicatorForSelection = true;
            this.treePages.OptionsView.ShowButtons = false;
            this.treePages.Size = new System.Drawing.Size(280, 201);
            this.treePages.StateImageList = this.imageCollection1;
            this.treePages.TabIndex = 0;
            this.treePages.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treePages_CustomDrawNodeCell);
            this.treePages.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.treePages_GetStateImage);
            this.treePages.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treePages_MouseDoubleClick);
            this.treePages.DragDrop += new System.Windows.Forms.DragEventHandler(this.treePages_DragDrop);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "sitemap.png");
            this.imageCollection1.Images.SetKeyName(1, "folder.png");
            this.imageCollection1.Images.SetKeyName(2, "doc.png");
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnAdd);
            this.pnlButtons.Controls.Add(this.btnDown);
            this.pnlButtons.Controls.Add(this.btnRemove);
            this.pnlButtons.Controls.Add(this.btnUp);
            this.pnlButtons.Controls.Add(this.btnEdit);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtons.Location = new System.Drawing.Point(2, 22);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(284, 44);
            this.pnlButtons.TabIndex = 6;
            // 
            // btnAdd
            // 
            this.btnAdd.Image = global::ManageProject.Properties.Resources.add;
            this.btnAdd.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnAdd.Location = new System.Drawing.Point(5, 5);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(32, 32);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.ToolTip = "Add item";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDown
            // 
            this.btnDown.Image = global::ManageProject.Properties.Resources.move_down;
            this.btnDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnDown.Location = new System.Drawing.Point(157, 5);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(32, 32);
            this.btnDown.TabIndex = 4;
            this.btnDown.ToolTip = "Move down selected";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Image = global::ManageProject.Properties.Resources.remove;
            this.btnRemove.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnRemove.Location = new System.Drawing.Point(43, 5);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(32, 32);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Text = "Delete Item";
            this.btnRemove.ToolTip = "Remove selected item";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnUp
            // 
            this.btnUp.Image = global::ManageProject.Properties.Resources.move_up;
            this.btnUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnUp.Location = new System.Drawing.Point(119, 5);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(32, 32);
            this.btnUp.TabIndex = 3;
            this.btnUp.ToolTip = "Move up selected";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Image = global::ManageProject.Properties.Resources.edit;
            this.btnEdit.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnEdit.Location = new System.Drawing.Point(81, 5);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(32, 32);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.ToolTip = "Edit selected item";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection2;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnAddNewPage,
            this.btnDeletePage,
            this.btnEditCurrentPage,
            this.btnDeleteMenuItem,
            this.btnAddMenuItem,
            this.btnEditMenuItem});
            this.barManager1.MaxItemId = 6;
            // 
            // imageCollection2
            // 
            this.imageCollection2.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection2.ImageStream")));
            this.imageCollection2.Images.SetKeyName(0, "document_add.png");
            this.imageCollection2.Images.SetKeyName(1, "document_delete.png");
            this.imageCollection2.Images.SetKeyName(2, "document_edit.png");
            this.imageCollection2.Images.SetKeyName(3, "folder_add.png");
            this.imageCollection2.Images.SetKeyName(4, "folder_delete.png");
            this.imageCollection2.Images.SetKeyName(5, "folder_edit.png");
            // 
            // btnAddNewPage
            // 
            this.btnAddNewPage.Caption = "Add new page";
            this.btnAddNewPage.Id = 0;
            this.btnAddNewPage.ImageIndex = 0;
            this.btnAddNewPage.Name = "btnAddNewPage";
            this.btnAddNewPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddNewPage_ItemClick);
            // 
            // btnDeletePage
            // 
            this.btnDeletePage.Caption = "Delete page";
            this.btnDeletePage.Id = 1;
            this.btnDeletePage.ImageIndex = 1;
            this.btnDeletePage.Name = "btnDeletePage";
            this.btnDeletePage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeletePage_ItemClick);
            // 
            // btnEditCurrentPage
            // 
            this.btnEditCurrentPage.Caption = "Edit page";
            this.btnEditCurrentPage.Id = 2;
            this.btnEditCurrentPage.ImageIndex = 2;
            this.btnEditCurrentPage.Name = "btnEditCurrentPage";
            this.btnEditCurrentPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnEditCurrentPage_ItemClick);
            // 
            // btnDeleteMenuItem
            // 
            this.btnDeleteMenuItem.Caption = "Delete menu item";
            this.btnDeleteMenuItem.Id = 3;
            this.btnDeleteMenuItem.ImageIndex = 4;
            this.btnDeleteMenuItem.Name = "btnDeleteMenuItem";
            this.btnDeleteMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeleteMenuItem_ItemClick);
            // 
            // btnAddMenuItem
            // 
            this.btnAddMenuItem.Caption = "Add menu item";
            this.btnAddMenuItem.Id = 4;
            this.btnAddMenuItem.ImageIndex = 3;
            this.btnAddMenuItem.Name = "btnAddMenuItem";
            this.btnAddMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddMenuItem_ItemClick);
            // 
            // btnEditMenuItem
            // 
            this.btnEditMenuItem.Caption = "Edit menu item";
            this.btnEditMenuItem.Id = 5;
            this.btnEditMenuItem.ImageIndex = 5;
            this.btnEditMenuItem.Name = "btnEditMenuItem";
            this.btnEditMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnEditMenuItem_ItemClick);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddNewPage),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnEditCurrentPage),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeletePage),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnEditMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeleteMenuItem)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // pagesEditorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "pagesEditorView";
            this.Size = new System.Drawing.Size(288, 293);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treePages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraTreeList.TreeList treePages;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        public DevExpress.XtraBars.BarButtonItem btnAddNewPage;
        public DevExpress.XtraBars.BarButtonItem btnDeletePage;
        public DevExpress.XtraBars.BarButtonItem btnEditCurrentPage;
        public DevExpress.XtraBars.BarButtonItem btnDeleteMenuItem;
        private DevExpress.XtraBars.BarButtonItem btnAddMenuItem;
        private DevExpress.XtraBars.BarButtonItem btnEditMenuItem;
        private DevExpress.XtraEditors.PanelControl pnlButtons;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnDown;
        private DevExpress.XtraEditors.SimpleButton btnRemove;
        private DevExpress.XtraEditors.SimpleButton btnUp;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.Utils.ImageCollection imageCollection2;
    }
}
