namespace Dorrinex.EnterpriseManager.Plugins.DocumentEncryption
{
    partial class PluginUserControl
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Bereinigt die verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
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
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gridViewFolders = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFolderName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFolderFileCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFolderEncryptedFileCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFolderUnencryptedFileCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupControlCategories = new DevExpress.XtraEditors.GroupControl();
            this.gridControlCategories = new DevExpress.XtraGrid.GridControl();
            this.gridViewCategories = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFileCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEncryptedFileCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnencryptedFileCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControlCategories = new DevExpress.XtraEditors.PanelControl();
            this.panelControlActions = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonCheck = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonEncrypt = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDecrypt = new DevExpress.XtraEditors.SimpleButton();
            this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelControlInfo = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCurrentItem = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFolders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCategories)).BeginInit();
            this.groupControlCategories.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCategories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCategories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlCategories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlActions)).BeginInit();
            this.panelControlActions.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridViewFolders
            // 
            this.gridViewFolders.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFolderName,
            this.colFolderFileCount,
            this.colFolderEncryptedFileCount,
            this.colFolderUnencryptedFileCount});
            this.gridViewFolders.GridControl = this.gridControlCategories;
            this.gridViewFolders.Name = "gridViewFolders";
            this.gridViewFolders.OptionsView.ShowGroupPanel = false;
            // 
            // colFolderName
            // 
            this.colFolderName.Caption = "Ordner";
            this.colFolderName.FieldName = "Name";
            this.colFolderName.Name = "colFolderName";
            this.colFolderName.OptionsColumn.AllowEdit = false;
            this.colFolderName.Visible = true;
            this.colFolderName.VisibleIndex = 0;
            // 
            // colFolderFileCount
            // 
            this.colFolderFileCount.Caption = "Dateien";
            this.colFolderFileCount.FieldName = "FileCount";
            this.colFolderFileCount.Name = "colFolderFileCount";
            this.colFolderFileCount.OptionsColumn.AllowEdit = false;
            this.colFolderFileCount.Visible = true;
            this.colFolderFileCount.VisibleIndex = 1;
            // 
            // colFolderEncryptedFileCount
            // 
            this.colFolderEncryptedFileCount.Caption = "Verschlüsselt";
            this.colFolderEncryptedFileCount.FieldName = "EncryptedFileCount";
            this.colFolderEncryptedFileCount.Name = "colFolderEncryptedFileCount";
            this.colFolderEncryptedFileCount.OptionsColumn.AllowEdit = false;
            this.colFolderEncryptedFileCount.Visible = true;
            this.colFolderEncryptedFileCount.VisibleIndex = 2;
            // 
            // colFolderUnencryptedFileCount
            // 
            this.colFolderUnencryptedFileCount.Caption = "Unverschlüsselt";
            this.colFolderUnencryptedFileCount.FieldName = "UnencryptedFileCount";
            this.colFolderUnencryptedFileCount.Name = "colFolderUnencryptedFileCount";
            this.colFolderUnencryptedFileCount.OptionsColumn.AllowEdit = false;
            this.colFolderUnencryptedFileCount.Visible = true;
            this.colFolderUnencryptedFileCount.VisibleIndex = 3;
            // 
            // groupControlCategories
            // 
            this.groupControlCategories.Controls.Add(this.gridControlCategories);
            this.groupControlCategories.Controls.Add(this.panelControlCategories);
            this.groupControlCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControlCategories.Location = new System.Drawing.Point(0, 0);
            this.groupControlCategories.Name = "groupControlCategories";
            this.groupControlCategories.Size = new System.Drawing.Size(760, 400);
            this.groupControlCategories.TabIndex = 0;
            this.groupControlCategories.Text = "Kategorien";
            // 
            // gridControlCategories
            // 
            this.gridControlCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.LevelTemplate = this.gridViewFolders;
            gridLevelNode1.RelationName = "SubFolders";
            this.gridControlCategories.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControlCategories.Location = new System.Drawing.Point(2, 80);
            this.gridControlCategories.MainView = this.gridViewCategories;
            this.gridControlCategories.Name = "gridControlCategories";
            this.gridControlCategories.Size = new System.Drawing.Size(756, 318);
            this.gridControlCategories.TabIndex = 1;
            this.gridControlCategories.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewCategories,
            this.gridViewFolders});
            // 
            // gridViewCategories
            // 
            this.gridViewCategories.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colFileCount,
            this.colEncryptedFileCount,
            this.colUnencryptedFileCount});
            this.gridViewCategories.GridControl = this.gridControlCategories;
            this.gridViewCategories.Name = "gridViewCategories";
            this.gridViewCategories.OptionsView.ShowGroupPanel = false;
            // 
            // colName
            // 
            this.colName.Caption = "Kategorie";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            // 
            // colFileCount
            // 
            this.colFileCount.Caption = "Dateien";
            this.colFileCount.FieldName = "FileCount";
            this.colFileCount.Name = "colFileCount";
            this.colFileCount.OptionsColumn.AllowEdit = false;
            this.colFileCount.Visible = true;
            this.colFileCount.VisibleIndex = 1;
            // 
            // colEncryptedFileCount
            // 
            this.colEncryptedFileCount.Caption = "Verschlüsselt";
            this.colEncryptedFileCount.FieldName = "EncryptedFileCount";
            this.colEncryptedFileCount.Name = "colEncryptedFileCount";
            this.colEncryptedFileCount.OptionsColumn.AllowEdit = false;
            this.colEncryptedFileCount.Visible = true;
            this.colEncryptedFileCount.VisibleIndex = 2;
            // 
            // colUnencryptedFileCount
            // 
            this.colUnencryptedFileCount.Caption = "Unverschlüsselt";
            this.colUnencryptedFileCount.FieldName = "UnencryptedFileCount";
            this.colUnencryptedFileCount.Name = "colUnencryptedFileCount";
            this.colUnencryptedFileCount.OptionsColumn.AllowEdit = false;
            this.colUnencryptedFileCount.Visible = true;
            this.colUnencryptedFileCount.VisibleIndex = 3;
            // 
            // panelControlCategories
            // 
            this.panelControlCategories.AutoSize = true;
            this.panelControlCategories.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlCategories.Location = new System.Drawing.Point(2, 20);
            this.panelControlCategories.Name = "panelControlCategories";
            this.panelControlCategories.Size = new System.Drawing.Size(756, 60);
            this.panelControlCategories.TabIndex = 0;
            // 
            // panelControlActions
            // 
            this.panelControlActions.Controls.Add(this.simpleButtonCheck);
            this.panelControlActions.Controls.Add(this.simpleButtonEncrypt);
            this.panelControlActions.Controls.Add(this.simpleButtonDecrypt);
            this.panelControlActions.Controls.Add(this.progressBarControl);
            this.panelControlActions.Controls.Add(this.labelControlInfo);
            this.panelControlActions.Controls.Add(this.labelControlCurrentItem);
            this.panelControlActions.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlActions.Location = new System.Drawing.Point(0, 400);
            this.panelControlActions.Name = "panelControlActions";
            this.panelControlActions.Size = new System.Drawing.Size(760, 80);
            this.panelControlActions.TabIndex = 1;
            // 
            // simpleButtonCheck
            // 
            this.simpleButtonCheck.Location = new System.Drawing.Point(8, 8);
            this.simpleButtonCheck.Name = "simpleButtonCheck";
            this.simpleButtonCheck.Size = new System.Drawing.Size(110, 23);
            this.simpleButtonCheck.TabIndex = 0;
            this.simpleButtonCheck.Text = "Prüfen";
            this.simpleButtonCheck.Click += new System.EventHandler(this.simpleButtonCheck_Click);
            // 
            // simpleButtonEncrypt
            // 
            this.simpleButtonEncrypt.Location = new System.Drawing.Point(124, 8);
            this.simpleButtonEncrypt.Name = "simpleButtonEncrypt";
            this.simpleButtonEncrypt.Size = new System.Drawing.Size(110, 23);
            this.simpleButtonEncrypt.TabIndex = 1;
            this.simpleButtonEncrypt.Text = "Verschlüsseln";
            this.simpleButtonEncrypt.Click += new System.EventHandler(this.simpleButtonEncrypt_Click);
            // 
            // simpleButtonDecrypt
            // 
            this.simpleButtonDecrypt.Location = new System.Drawing.Point(240, 8);
            this.simpleButtonDecrypt.Name = "simpleButtonDecrypt";
            this.simpleButtonDecrypt.Size = new System.Drawing.Size(110, 23);
            this.simpleButtonDecrypt.TabIndex = 2;
            this.simpleButtonDecrypt.Text = "Entschlüsseln";
            this.simpleButtonDecrypt.Click += new System.EventHandler(this.simpleButtonDecrypt_Click);
            // 
            // progressBarControl
            // 
            this.progressBarControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarControl.Location = new System.Drawing.Point(360, 8);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Size = new System.Drawing.Size(392, 23);
            this.progressBarControl.TabIndex = 3;
            // 
            // labelControlInfo
            // 
            this.labelControlInfo.Location = new System.Drawing.Point(8, 38);
            this.labelControlInfo.Name = "labelControlInfo";
            this.labelControlInfo.Size = new System.Drawing.Size(744, 13);
            this.labelControlInfo.TabIndex = 4;
            // 
            // labelControlCurrentItem
            // 
            this.labelControlCurrentItem.Location = new System.Drawing.Point(8, 58);
            this.labelControlCurrentItem.Name = "labelControlCurrentItem";
            this.labelControlCurrentItem.Size = new System.Drawing.Size(744, 13);
            this.labelControlCurrentItem.TabIndex = 5;
            // 
            // PluginUserControl
            // 
            this.Controls.Add(this.groupControlCategories);
            this.Controls.Add(this.panelControlActions);
            this.Name = "PluginUserControl";
            this.Size = new System.Drawing.Size(760, 480);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFolders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCategories)).EndInit();
            this.groupControlCategories.ResumeLayout(false);
            this.groupControlCategories.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCategories)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCategories)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlCategories)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlActions)).EndInit();
            this.panelControlActions.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.GroupControl groupControlCategories;
        private DevExpress.XtraGrid.GridControl gridControlCategories;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewCategories;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colFileCount;
        private DevExpress.XtraGrid.Columns.GridColumn colEncryptedFileCount;
        private DevExpress.XtraGrid.Columns.GridColumn colUnencryptedFileCount;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewFolders;
        private DevExpress.XtraGrid.Columns.GridColumn colFolderName;
        private DevExpress.XtraGrid.Columns.GridColumn colFolderFileCount;
        private DevExpress.XtraGrid.Columns.GridColumn colFolderEncryptedFileCount;
        private DevExpress.XtraGrid.Columns.GridColumn colFolderUnencryptedFileCount;
        private DevExpress.XtraEditors.PanelControl panelControlCategories;
        private DevExpress.XtraEditors.PanelControl panelControlActions;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCheck;
        private DevExpress.XtraEditors.SimpleButton simpleButtonEncrypt;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDecrypt;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl;
        private DevExpress.XtraEditors.LabelControl labelControlInfo;
        private DevExpress.XtraEditors.LabelControl labelControlCurrentItem;
    }
}
