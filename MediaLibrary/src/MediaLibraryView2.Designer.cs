namespace MediaLibrary
{
    partial class MediaLibraryView2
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemoveUnused = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddNewItem = new DevExpress.XtraEditors.SimpleButton();
            this.btnStopMp3 = new DevExpress.XtraEditors.SimpleButton();
            this.btnPlayMp3 = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabImage = new DevExpress.XtraTab.XtraTabPage();
            this.gridImages = new DevExpress.XtraGrid.GridControl();
            this.viewImages = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.imagesColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.imagesColumnExtension = new DevExpress.XtraGrid.Columns.GridColumn();
            this.imagesColumnSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.imagesColumnUsed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.imageColumnResolution = new DevExpress.XtraGrid.Columns.GridColumn();
            this.imagesColumnThumb = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabSound = new DevExpress.XtraTab.XtraTabPage();
            this.gridSounds = new DevExpress.XtraGrid.GridControl();
            this.viewSound = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabVideos = new DevExpress.XtraTab.XtraTabPage();
            this.btnPlayVideo = new DevExpress.XtraEditors.SimpleButton();
            this.gridVideos = new DevExpress.XtraGrid.GridControl();
            this.viewVideos = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabFlash = new DevExpress.XtraTab.XtraTabPage();
            this.gridFlash = new DevExpress.XtraGrid.GridControl();
            this.viewFlash = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabXML = new DevExpress.XtraTab.XtraTabPage();
            this.gridXML = new DevExpress.XtraGrid.GridControl();
            this.viewXml = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.xtraTabSound.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSounds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            this.xtraTabVideos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridVideos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewVideos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            this.xtraTabFlash.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFlash)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewFlash)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
            this.xtraTabXML.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridXML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewXml)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.btnSave);
            this.panelControl1.Controls.Add(this.btnRemoveUnused);
            this.panelControl1.Controls.Add(this.btnDelete);
            this.panelControl1.Controls.Add(this.btnAddNewItem);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl1.Location = new System.Drawing.Point(578, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(179, 533);
            this.panelControl1.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Image = global::MediaLibrary.Properties.Resources.save;
            this.btnSave.Location = new System.Drawing.Point(14, 477);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(151, 41);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save changes";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnRemoveUnused
            // 
            this.btnRemoveUnused.Image = global::MediaLibrary.Properties.Resources.brush4;
            this.btnRemoveUnused.Location = new System.Drawing.Point(14, 118);
            this.btnRemoveUnused.Name = "btnRemoveUnused";
            this.btnRemoveUnused.Size = new System.Drawing.Size(151, 41);
            this.btnRemoveUnused.TabIndex = 2;
            this.btnRemoveUnused.Text = "Remove all unused";
            this.btnRemoveUnused.Click += new System.EventHandler(this.btnRemoveUnused_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::MediaLibrary.Properties.Resources.remove;
            this.btnDelete.Location = new System.Drawing.Point(14, 71);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(151, 41);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = "Delete selected";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAddNewItem
            // 
            this.btnAddNewItem.Image = global::MediaLibrary.Properties.Resources.add;
            this.btnAddNewItem.Location = new System.Drawing.Point(14, 24);
            this.btnAddNewItem.Name = "btnAddNewItem";
            this.btnAddNewItem.Size = new System.Drawing.Size(151, 41);
            this.btnAddNewItem.TabIndex = 0;
            this.btnAddNewItem.Text = "Add media";
            this.btnAddNewItem.Click += new System.EventHandler(this.btnAddNewItem_Click);
            // 
            // btnStopMp3
            // 
            this.btnStopMp3.Image = global::MediaLibrary.Properties.Resources.media_stop_red;
            this.btnStopMp3.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnStopMp3.Location = new System.Drawing.Point(59, 13);
            this.btnStopMp3.Name = "btnStopMp3";
            this.btnStopMp3.Size = new System.Drawing.Size(41, 41);
            this.btnStopMp3.TabIndex = 5;
            this.btnStopMp3.Click += new System.EventHandler(this.btnStopMp3_Click);
            // 
            // btnPlayMp3
            // 
            this.btnPlayMp3.Image = global::MediaLibrary.Properties.Resources.media_play_green;
            this.btnPlayMp3.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnPlayMp3.Location = new System.Drawing.Point(12, 13);
            this.btnPlayMp3.Name = "btnPlayMp3";
            this.btnPlayMp3.Size = new System.Drawing.Size(41, 41);
            this.btnPlayMp3.TabIndex = 4;
            this.btnPlayMp3.Click += new System.EventHandler(this.btnPlayMp3_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.xtraTabControl1);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(578, 533);
            this.panelControl2.TabIndex = 1;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabImage;
            this.xtraTabControl1.Size = new System.Drawing.Size(578, 533);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabImage,
            this.xtraTabSound,
            this.xtraTabVideos,
            this.xtraTabFlash,
            this.xtraTabXML});
            // 
            // xtraTabImage
            // 
            this.xtraTabImage.Controls.Add(this.gridImages);
            this.xtraTabImage.Name = "xtraTabImage";
            this.xtraTabImage.Size = new System.Drawing.Size(571, 504);
            this.xtraTabImage.Text = "Images (*.jpg,*bmp,*.png)";
            // 
            // gridImages
            // 
            this.gridImages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridImages.Location = new System.Drawing.Point(15, 15);
            this.gridImages.MainView = this.viewImages;
            this.gridImages.Margin = new System.Windows.Forms.Padding(15);
            this.gridImages.Name = "gridImages";
            this.gridImages.Padding = new System.Windows.Forms.Padding(10);
            this.gridImages.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
            this.gridImages.Size = new System.Drawing.Size(546, 479);
            this.gridImages.TabIndex = 0;
            this.gridImages.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewImages,
            this.gridView2});
            this.gridImages.DoubleClick += new System.EventHandler(this.gridImages_DoubleClick);
            // 
            // viewImages
            // 
            this.viewImages.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.imagesColumnName,
            this.imagesColumnExtension,
            this.imagesColumnSize,
            this.imagesColumnUsed,
            this.imageColumnResolution,
            this.imagesColumnThumb});
            this.viewImages.GridControl = this.gridImages;
            this.viewImages.Name = "viewImages";
            this.viewImages.OptionsCustomization.AllowFilter = false;
            this.viewImages.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.viewImages.OptionsSelection.MultiSelect = true;
            this.viewImages.OptionsSelection.UseIndicatorForSelection = false;
            this.viewImages.OptionsView.RowAutoHeight = true;
            this.viewImages.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.viewImages.OptionsView.ShowGroupPanel = false;
            this.viewImages.OptionsView.ShowIndicator = false;
            this.viewImages.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.view_ShowingEditor);
            // 
            // imagesColumnName
            // 
            this.imagesColumnName.Caption = "File Name";
            this.imagesColumnName.FieldName = "Name";
            this.imagesColumnName.Name = "imagesColumnName";
            this.imagesColumnName.Visible = true;
            this.imagesColumnName.VisibleIndex = 0;
            // 
            // imagesColumnExtension
            // 
            this.imagesColumnExtension.Caption = "File extension";
            this.imagesColumnExtension.FieldName = "Extension";
            this.imagesColumnExtension.Name = "imagesColumnExtension";
            this.imagesColumnExtension.Visible = true;
            this.imagesColumnExtension.VisibleIndex = 1;
            // 
            // imagesColumnSize
            // 
            this.imagesColumnSize.Caption = "File Size (bytes)";
            this.imagesColumnSize.FieldName = "Size";
            this.imagesColumnSize.Name = "imagesColumnSize";
            this.imagesColumnSize.Visible = true;
            this.imagesColumnSize.VisibleIndex = 2;
            // 
            // imagesColumnUsed
            // 
            this.imagesColumnUsed.Caption = "Used in project";
            this.imagesColumnUsed.FieldName = "Used";
            this.imagesColumnUsed.Name = "imagesColumnUsed";
            this.imagesColumnUsed.Visible = true;
            this.imagesColumnUsed.VisibleIndex = 3;
            // 
            // imageColumnResolution
            // 
            this.imageColumnResolution.Caption = "Image size";
            this.imageColumnResolution.FieldName = "ImageSize";
            this.imageColumnResolution.Name = "imageColumnResolution";
            this.imageColumnResolution.Visible = true;
            this.imageColumnResolution.VisibleIndex = 4;
            // 
            // imagesColumnThumb
            // 
            this.imagesColumnThumb.Caption = "Thumb";
            this.imagesColumnThumb.ColumnEdit = this.repositoryItemPictureEdit1;
            this.imagesColumnThumb.FieldName = "Thumb";
            this.imagesColumnThumb.Name = "imagesColumnThumb";
            this.imagesColumnThumb.Visible = true;
            this.imagesColumnThumb.VisibleIndex = 5;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridImages;
            this.gridView2.Name = "gridView2";
            // 
            // xtraTabSound
            // 
            this.xtraTabSound.Controls.Add(this.btnStopMp3);
            this.xtraTabSound.Controls.Add(this.gridSounds);
            this.xtraTabSound.Controls.Add(this.btnPlayMp3);
            this.xtraTabSound.Name = "xtraTabSound";
            this.xtraTabSound.Size = new System.Drawing.Size(571, 504);
            this.xtraTabSound.Text = "Sounds (*.mp3)";
            // 
            // gridSounds
            // 
            this.gridSounds.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridSounds.Location = new System.Drawing.Point(12, 63);
            this.gridSounds.MainView = this.viewSound;
            this.gridSounds.Margin = new System.Windows.Forms.Padding(15);
            this.gridSounds.Name = "gridSounds";
            this.gridSounds.Padding = new System.Windows.Forms.Padding(10);
            this.gridSounds.Size = new System.Drawing.Size(546, 429);
            this.gridSounds.TabIndex = 1;
            this.gridSounds.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewSound,
            this.gridView4});
            // 
            // viewSound
            // 
            this.viewSound.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4});
            this.viewSound.GridControl = this.gridSounds;
            this.viewSound.Name = "viewSound";
            this.viewSound.OptionsCustomization.AllowFilter = false;
            this.viewSound.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.viewSound.OptionsSelection.MultiSelect = true;
            this.viewSound.OptionsSelection.UseIndicatorForSelection = false;
            this.viewSound.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.viewSound.OptionsView.ShowGroupPanel = false;
            this.viewSound.OptionsView.ShowIndicator = false;
            this.viewSound.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.view_ShowingEditor);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "File Name";
            this.gridColumn1.FieldName = "Name";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "File extension";
            this.gridColumn2.FieldName = "Extension";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "File Size (bytes)";
            this.gridColumn3.FieldName = "Size";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Used in project";
            this.gridColumn4.FieldName = "Used";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            // 
            // gridView4
            // 
            this.gridView4.GridControl = this.gridSounds;
            this.gridView4.Name = "gridView4";
            // 
            // xtraTabVideos
            // 
            this.xtraTabVideos.Controls.Add(this.btnPlayVideo);
            this.xtraTabVideos.Controls.Add(this.gridVideos);
            this.xtraTabVideos.Name = "xtraTabVideos";
            this.xtraTabVideos.Size = new System.Drawing.Size(571, 504);
            this.xtraTabVideos.Text = "Videos (*.flv)";
            // 
            // btnPlayVideo
            // 
            this.btnPlayVideo.Image = global::MediaLibrary.Properties.Resources.media_play_green;
            this.btnPlayVideo.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnPlayVideo.Location = new System.Drawing.Point(12, 13);
            this.btnPlayVideo.Name = "btnPlayVideo";
            this.btnPlayVideo.Size = new System.Drawing.Size(41, 41);
            this.btnPlayVideo.TabIndex = 5;
            this.btnPlayVideo.Click += new System.EventHandler(this.btnPlayVideo_Click);
            // 
            // gridVideos
            // 
            this.gridVideos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridVideos.Location = new System.Drawing.Point(12, 62);
            this.gridVideos.MainView = this.viewVideos;
            this.gridVideos.Margin = new System.Windows.Forms.Padding(15);
            this.gridVideos.Name = "gridVideos";
            this.gridVideos.Padding = new System.Windows.Forms.Padding(10);
            this.gridVideos.Size = new System.Drawing.Size(546, 430);
            this.gridVideos.TabIndex = 2;
            this.gridVideos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewVideos,
            this.gridView3});
            // 
            // viewVideos
            // 
            this.viewVideos.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8});
            this.viewVideos.GridControl = this.gridVideos;
            this.viewVideos.Name = "viewVideos";
            this.viewVideos.OptionsCustomization.AllowFilter = false;
            this.viewVideos.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.viewVideos.OptionsSelection.MultiSelect = true;
            this.viewVideos.OptionsSelection.UseIndicatorForSelection = false;
            this.viewVideos.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.viewVideos.OptionsView.ShowGroupPanel = false;
            this.viewVideos.OptionsView.ShowIndicator = false;
            this.viewVideos.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.view_ShowingEditor);
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "File Name";
            this.gridColumn5.FieldName = "Name";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 0;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "File extension";
            this.gridColumn6.FieldName = "Extension";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 1;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "File Size (bytes)";
            this.gridColumn7.FieldName = "Size";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 2;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "Used in project";
            this.gridColumn8.FieldName = "Used";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 3;
            // 
            // gridView3
            // 
            this.gridView3.GridControl = this.gridVideos;
            this.gridView3.Name = "gridView3";
            // 
            // xtraTabFlash
            // 
            this.xtraTabFlash.Controls.Add(this.gridFlash);
            this.xtraTabFlash.Name = "xtraTabFlash";
            this.xtraTabFlash.Size = new System.Drawing.Size(571, 504);
            this.xtraTabFlash.Text = "Flash (*.swf)";
            // 
            // gridFlash
            // 
            this.gridFlash.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridFlash.Location = new System.Drawing.Point(12, 13);
            this.gridFlash.MainView = this.viewFlash;
            this.gridFlash.Margin = new System.Windows.Forms.Padding(15);
            this.gridFlash.Name = "gridFlash";
            this.gridFlash.Padding = new System.Windows.Forms.Padding(10);
            this.gridFlash.Size = new System.Drawing.Size(546, 479);
            this.gridFlash.TabIndex = 2;
            this.gridFlash.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewFlash,
            this.gridView5});
            // 
            // viewFlash
            // 
            this.viewFlash.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn9,
            this.gridColumn10,
            this.gridColumn11,
            this.gridColumn12});
            this.viewFlash.GridControl = this.gridFlash;
            this.viewFlash.Name = "viewFlash";
            this.viewFlash.OptionsCustomization.AllowFilter = false;
            this.viewFlash.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.viewFlash.OptionsSelection.MultiSelect = true;
            this.viewFlash.OptionsSelection.UseIndicatorForSelection = false;
            this.viewFlash.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.viewFlash.OptionsView.ShowGroupPanel = false;
            this.viewFlash.OptionsView.ShowIndicator = false;
            this.viewFlash.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.view_ShowingEditor);
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "File Name";
            this.gridColumn9.FieldName = "Name";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 0;
            // 
            // gridColumn10
            // 
            this.gridColumn10.Caption = "File extension";
            this.gridColumn10.FieldName = "Extension";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 1;
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "File Size (bytes)";
            this.gridColumn11.FieldName = "Size";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 2;
            // 
            // gridColumn12
            // 
            this.gridColumn12.Caption = "Used in project";
            this.gridColumn12.FieldName = "Used";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.Visible = true;
            this.gridColumn12.VisibleIndex = 3;
            // 
            // gridView5
            // 
            this.gridView5.GridControl = this.gridFlash;
            this.gridView5.Name = "gridView5";
            // 
            // xtraTabXML
            // 
            this.xtraTabXML.Controls.Add(this.gridXML);
            this.xtraTabXML.Name = "xtraTabXML";
            this.xtraTabXML.Size = new System.Drawing.Size(571, 504);
            this.xtraTabXML.Text = "Content files (*.xml)";
            // 
            // gridXML
            // 
            this.gridXML.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridXML.Location = new System.Drawing.Point(12, 13);
            this.gridXML.MainView = this.viewXml;
            this.gridXML.Margin = new System.Windows.Forms.Padding(15);
            this.gridXML.Name = "gridXML";
            this.gridXML.Padding = new System.Windows.Forms.Padding(10);
            this.gridXML.Size = new System.Drawing.Size(546, 479);
            this.gridXML.TabIndex = 2;
            this.gridXML.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewXml,
            this.gridView6});
            // 
            // viewXml
            // 
            this.viewXml.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn13,
            this.gridColumn14,
            this.gridColumn15,
            this.gridColumn16});
            this.viewXml.GridControl = this.gridXML;
            this.viewXml.Name = "viewXml";
            this.viewXml.OptionsCustomization.AllowFilter = false;
            this.viewXml.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.viewXml.OptionsSelection.MultiSelect = true;
            this.viewXml.OptionsSelection.UseIndicatorForSelection = false;
            this.viewXml.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.viewXml.OptionsView.ShowGroupPanel = false;
            this.viewXml.OptionsView.ShowIndicator = false;
            this.viewXml.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.view_ShowingEditor);
            // 
            // gridColumn13
            // 
            this.gridColumn13.Caption = "File Name";
            this.gridColumn13.FieldName = "Name";
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.Visible = true;
            this.gridColumn13.VisibleIndex = 0;
            // 
            // gridColumn14
            // 
            this.gridColumn14.Caption = "File extension";
            this.gridColumn14.FieldName = "Extension";
            this.gridColumn14.Name = "gridColumn14";
            this.gridColumn14.Visible = true;
            this.gridColumn14.VisibleIndex = 1;
            // 
            // gridColumn15
            // 
            this.gridColumn15.Caption = "File Size (bytes)";
            this.gridColumn15.FieldName = "Size";
            this.gridColumn15.Name = "gridColumn15";
            this.gridColumn15.Visible = true;
            this.gridColumn15.VisibleIndex = 2;
            // 
            // gridColumn16
            // 
            this.gridColumn16.Caption = "Used in project";
            this.gridColumn16.FieldName = "Used";
            this.gridColumn16.Name = "gridColumn16";
            this.gridColumn16.Visible = true;
            this.gridColumn16.VisibleIndex = 3;
            // 
            // gridView6
            // 
            this.gridView6.GridControl = this.gridXML;
            this.gridView6.Name = "gridView6";
            // 
            // MediaLibraryView2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Name = "MediaLibraryView2";
            this.Size = new System.Drawing.Size(757, 533);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.xtraTabSound.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSounds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            this.xtraTabVideos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridVideos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewVideos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            this.xtraTabFlash.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFlash)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewFlash)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
            this.xtraTabXML.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridXML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewXml)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnAddNewItem;
        private DevExpress.XtraEditors.SimpleButton btnRemoveUnused;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabImage;
        private DevExpress.XtraTab.XtraTabPage xtraTabSound;
        private DevExpress.XtraTab.XtraTabPage xtraTabVideos;
        private DevExpress.XtraTab.XtraTabPage xtraTabFlash;
        private DevExpress.XtraGrid.GridControl gridImages;
        private DevExpress.XtraGrid.Views.Grid.GridView viewImages;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraTab.XtraTabPage xtraTabXML;
        private DevExpress.XtraGrid.Columns.GridColumn imagesColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn imagesColumnExtension;
        private DevExpress.XtraGrid.Columns.GridColumn imagesColumnSize;
        private DevExpress.XtraGrid.Columns.GridColumn imagesColumnUsed;
        private DevExpress.XtraGrid.Columns.GridColumn imageColumnResolution;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraGrid.GridControl gridSounds;
        private DevExpress.XtraGrid.Views.Grid.GridView viewSound;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraGrid.Columns.GridColumn imagesColumnThumb;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraGrid.GridControl gridVideos;
        private DevExpress.XtraGrid.Views.Grid.GridView viewVideos;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.GridControl gridFlash;
        private DevExpress.XtraGrid.Views.Grid.GridView viewFlash;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
        private DevExpress.XtraGrid.GridControl gridXML;
        private DevExpress.XtraGrid.Views.Grid.GridView viewXml;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn16;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView6;
        private DevExpress.XtraEditors.SimpleButton btnPlayMp3;
        private DevExpress.XtraEditors.SimpleButton btnStopMp3;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraEditors.SimpleButton btnPlayVideo;
    }
}
