namespace Dorrinex.EnterpriseManager.Foundation.UI
{
    partial class UserControlLogfiles
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlLogfiles));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barButtonItemRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemClear = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemLoeschen = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollectionTreeList = new DevExpress.Utils.ImageCollection(this.components);
            this.memoEditContent = new DevExpress.XtraEditors.MemoEdit();
            this.treeListLogfiles = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumnBezeichnung = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnDatum = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.alertControl1 = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditContent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListLogfiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollectionTreeList;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemLoeschen,
            this.barButtonItemRefresh,
            this.barButtonItemClear});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 5;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRefresh),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemClear),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLoeschen)});
            this.bar2.OptionsBar.AllowDelete = true;
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.AllowRename = true;
            this.bar2.OptionsBar.DisableClose = true;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // barButtonItemRefresh
            // 
            this.barButtonItemRefresh.Caption = "Aktualisieren";
            this.barButtonItemRefresh.Id = 2;
            this.barButtonItemRefresh.ImageOptions.ImageIndex = 2;
            this.barButtonItemRefresh.Name = "barButtonItemRefresh";
            this.barButtonItemRefresh.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRefresh_ItemClick);
            // 
            // barButtonItemClear
            // 
            this.barButtonItemClear.Caption = "Leeren";
            this.barButtonItemClear.Id = 4;
            this.barButtonItemClear.ImageOptions.ImageIndex = 1;
            this.barButtonItemClear.Name = "barButtonItemClear";
            this.barButtonItemClear.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemClear_ItemClick);
            // 
            // barButtonItemLoeschen
            // 
            this.barButtonItemLoeschen.AccessibleDescription = "";
            this.barButtonItemLoeschen.AccessibleName = "";
            this.barButtonItemLoeschen.Caption = "Löschen";
            this.barButtonItemLoeschen.Id = 0;
            this.barButtonItemLoeschen.ImageOptions.ImageIndex = 0;
            this.barButtonItemLoeschen.Name = "barButtonItemLoeschen";
            this.barButtonItemLoeschen.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemLoeschen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemLoeschen_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(524, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 406);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(524, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 382);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(524, 24);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 382);
            // 
            // imageCollectionTreeList
            // 
            this.imageCollectionTreeList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionTreeList.ImageStream")));
            this.imageCollectionTreeList.Images.SetKeyName(0, "Loeschen.png");
            this.imageCollectionTreeList.Images.SetKeyName(1, "ebeleg_aktion_nichtuebernehmen.png");
            this.imageCollectionTreeList.Images.SetKeyName(2, "Refresh.png");
            this.imageCollectionTreeList.Images.SetKeyName(3, "Ordner-geschlossen.png");
            this.imageCollectionTreeList.Images.SetKeyName(4, "Ordner-offen.png");
            this.imageCollectionTreeList.Images.SetKeyName(5, "Vorgaenge.png");
            // 
            // memoEditContent
            // 
            this.memoEditContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoEditContent.Location = new System.Drawing.Point(0, 0);
            this.memoEditContent.MenuManager = this.barManager1;
            this.memoEditContent.Name = "memoEditContent";
            this.memoEditContent.Properties.AllowFocused = false;
            this.memoEditContent.Properties.ReadOnly = true;
            this.memoEditContent.Size = new System.Drawing.Size(193, 382);
            this.memoEditContent.TabIndex = 4;
            this.memoEditContent.TextChanged += new System.EventHandler(this.memoEditContent_TextChanged);
            // 
            // treeListLogfiles
            // 
            this.treeListLogfiles.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.treeListLogfiles.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.treeListLogfiles.Appearance.FocusedRow.Options.UseBackColor = true;
            this.treeListLogfiles.Appearance.FocusedRow.Options.UseForeColor = true;
            this.treeListLogfiles.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnBezeichnung,
            this.treeListColumnDatum});
            this.treeListLogfiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListLogfiles.Location = new System.Drawing.Point(0, 0);
            this.treeListLogfiles.Name = "treeListLogfiles";
            this.treeListLogfiles.OptionsBehavior.Editable = false;
            this.treeListLogfiles.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListLogfiles.OptionsView.ShowHorzLines = false;
            this.treeListLogfiles.OptionsView.ShowIndicator = false;
            this.treeListLogfiles.OptionsView.ShowVertLines = false;
            this.treeListLogfiles.SelectImageList = this.imageCollectionTreeList;
            this.treeListLogfiles.Size = new System.Drawing.Size(326, 382);
            this.treeListLogfiles.TabIndex = 5;
            this.treeListLogfiles.GetSelectImage += new DevExpress.XtraTreeList.GetSelectImageEventHandler(this.treeList1_GetSelectImage);
            this.treeListLogfiles.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListLogfiles_FocusedNodeChanged);
            this.treeListLogfiles.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeListLogfiles_KeyUp);
            // 
            // treeListColumnBezeichnung
            // 
            this.treeListColumnBezeichnung.Caption = "Bezeichnung";
            this.treeListColumnBezeichnung.FieldName = "Name";
            this.treeListColumnBezeichnung.MinWidth = 34;
            this.treeListColumnBezeichnung.Name = "treeListColumnBezeichnung";
            this.treeListColumnBezeichnung.OptionsColumn.AllowEdit = false;
            this.treeListColumnBezeichnung.OptionsColumn.AllowMove = false;
            this.treeListColumnBezeichnung.OptionsColumn.ReadOnly = true;
            this.treeListColumnBezeichnung.Visible = true;
            this.treeListColumnBezeichnung.VisibleIndex = 0;
            this.treeListColumnBezeichnung.Width = 186;
            // 
            // treeListColumnDatum
            // 
            this.treeListColumnDatum.Caption = "Änderungsdatum";
            this.treeListColumnDatum.FieldName = "Date";
            this.treeListColumnDatum.Name = "treeListColumnDatum";
            this.treeListColumnDatum.OptionsColumn.AllowEdit = false;
            this.treeListColumnDatum.OptionsColumn.AllowMove = false;
            this.treeListColumnDatum.OptionsColumn.ReadOnly = true;
            this.treeListColumnDatum.Visible = true;
            this.treeListColumnDatum.VisibleIndex = 1;
            this.treeListColumnDatum.Width = 136;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 24);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.treeListLogfiles);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.memoEditContent);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(524, 382);
            this.splitContainerControl1.SplitterPosition = 326;
            this.splitContainerControl1.TabIndex = 10;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // UserControlLogfiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "UserControlLogfiles";
            this.Size = new System.Drawing.Size(524, 406);
            this.Load += new System.EventHandler(this.PluginUserControlLogfiles_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditContent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListLogfiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraTreeList.TreeList treeListLogfiles;
        private DevExpress.XtraEditors.MemoEdit memoEditContent;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnBezeichnung;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraBars.Alerter.AlertControl alertControl1;
        private DevExpress.Utils.ImageCollection imageCollectionTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnDatum;
        private DevExpress.XtraBars.BarButtonItem barButtonItemLoeschen;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRefresh;
        private DevExpress.XtraBars.BarButtonItem barButtonItemClear;
    }
}
