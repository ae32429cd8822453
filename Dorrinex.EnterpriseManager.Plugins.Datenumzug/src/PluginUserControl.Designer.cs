namespace Dorrinex.EnterpriseManager.Plugins.Datenumzug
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
			this.groupControlInstallation = new DevExpress.XtraEditors.GroupControl();
			this.labelControlSource = new DevExpress.XtraEditors.LabelControl();
			this.buttonEditSource = new DevExpress.XtraEditors.ButtonEdit();
			this.labelControlTarget = new DevExpress.XtraEditors.LabelControl();
			this.buttonEditTarget = new DevExpress.XtraEditors.ButtonEdit();
			this.labelControlDatabase = new DevExpress.XtraEditors.LabelControl();
			this.comboBoxEditDatabase = new DevExpress.XtraEditors.ComboBoxEdit();
			this.checkEditStopServices = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditOverwrite = new DevExpress.XtraEditors.CheckEdit();
			this.labelControlStandWarning = new DevExpress.XtraEditors.LabelControl();
			this.groupControlFolders = new DevExpress.XtraEditors.GroupControl();
			this.treeListFolders = new DevExpress.XtraTreeList.TreeList();
			this.treeListColumnSelected = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumnSize = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumnType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.simpleButtonValidate = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonStart = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonRetry = new DevExpress.XtraEditors.SimpleButton();
			this.progressBarMain = new DevExpress.XtraEditors.ProgressBarControl();
			this.progressBarDetail = new DevExpress.XtraEditors.ProgressBarControl();
			this.labelControlInfo = new DevExpress.XtraEditors.LabelControl();
			this.labelControlCurrentItem = new DevExpress.XtraEditors.LabelControl();
			this.groupControlErrors = new DevExpress.XtraEditors.GroupControl();
			this.gridControlErrors = new DevExpress.XtraGrid.GridControl();
			this.gridViewErrors = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnMessage = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.groupControlInstallation)).BeginInit();
			this.groupControlInstallation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControlFolders)).BeginInit();
			this.groupControlFolders.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeListFolders)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlErrors)).BeginInit();
			this.groupControlErrors.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlErrors)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewErrors)).BeginInit();
			this.SuspendLayout();
			// 
			// groupControlInstallation
			// 
			this.groupControlInstallation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupControlInstallation.Controls.Add(this.labelControlSource);
			this.groupControlInstallation.Controls.Add(this.buttonEditSource);
			this.groupControlInstallation.Controls.Add(this.labelControlTarget);
			this.groupControlInstallation.Controls.Add(this.buttonEditTarget);
			this.groupControlInstallation.Controls.Add(this.labelControlDatabase);
			this.groupControlInstallation.Controls.Add(this.comboBoxEditDatabase);
			this.groupControlInstallation.Controls.Add(this.checkEditStopServices);
			this.groupControlInstallation.Controls.Add(this.checkEditOverwrite);
			this.groupControlInstallation.Controls.Add(this.labelControlStandWarning);
			this.groupControlInstallation.Location = new System.Drawing.Point(3, 3);
			this.groupControlInstallation.Name = "groupControlInstallation";
			this.groupControlInstallation.Size = new System.Drawing.Size(760, 140);
			this.groupControlInstallation.TabIndex = 0;
			this.groupControlInstallation.Text = "Installationen";
			// 
			// labelControlSource
			// 
			this.labelControlSource.Location = new System.Drawing.Point(10, 30);
			this.labelControlSource.Name = "labelControlSource";
			this.labelControlSource.Size = new System.Drawing.Size(110, 13);
			this.labelControlSource.Text = "Quellinstallation:";
			// 
			// buttonEditSource
			// 
			this.buttonEditSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonEditSource.Location = new System.Drawing.Point(130, 27);
			this.buttonEditSource.Name = "buttonEditSource";
			this.buttonEditSource.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton());
			this.buttonEditSource.Size = new System.Drawing.Size(620, 20);
			this.buttonEditSource.TabIndex = 1;
			this.buttonEditSource.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditInstallation_ButtonClick);
			this.buttonEditSource.Validated += new System.EventHandler(this.buttonEditInstallation_Validated);
			// 
			// labelControlTarget
			// 
			this.labelControlTarget.Location = new System.Drawing.Point(10, 56);
			this.labelControlTarget.Name = "labelControlTarget";
			this.labelControlTarget.Size = new System.Drawing.Size(110, 13);
			this.labelControlTarget.Text = "Zielinstallation:";
			// 
			// buttonEditTarget
			// 
			this.buttonEditTarget.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonEditTarget.Location = new System.Drawing.Point(130, 53);
			this.buttonEditTarget.Name = "buttonEditTarget";
			this.buttonEditTarget.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton());
			this.buttonEditTarget.Size = new System.Drawing.Size(620, 20);
			this.buttonEditTarget.TabIndex = 2;
			this.buttonEditTarget.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditInstallation_ButtonClick);
			this.buttonEditTarget.Validated += new System.EventHandler(this.buttonEditInstallation_Validated);
			// 
			// labelControlDatabase
			// 
			this.labelControlDatabase.Location = new System.Drawing.Point(10, 82);
			this.labelControlDatabase.Name = "labelControlDatabase";
			this.labelControlDatabase.Size = new System.Drawing.Size(110, 13);
			this.labelControlDatabase.Text = "Datenbank:";
			// 
			// comboBoxEditDatabase
			// 
			this.comboBoxEditDatabase.Location = new System.Drawing.Point(130, 79);
			this.comboBoxEditDatabase.Name = "comboBoxEditDatabase";
			this.comboBoxEditDatabase.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxEditDatabase.Size = new System.Drawing.Size(250, 20);
			this.comboBoxEditDatabase.TabIndex = 3;
			this.comboBoxEditDatabase.EditValueChanged += new System.EventHandler(this.comboBoxEditDatabase_EditValueChanged);
			// 
			// checkEditStopServices
			// 
			this.checkEditStopServices.Location = new System.Drawing.Point(400, 79);
			this.checkEditStopServices.Name = "checkEditStopServices";
			this.checkEditStopServices.Properties.Caption = "DORRINEX und Dienste beenden";
			this.checkEditStopServices.Size = new System.Drawing.Size(350, 19);
			this.checkEditStopServices.TabIndex = 4;
			this.checkEditStopServices.CheckedChanged += new System.EventHandler(this.checkEditStopServices_CheckedChanged);
			// 
			// checkEditOverwrite
			// 
			this.checkEditOverwrite.Location = new System.Drawing.Point(400, 104);
			this.checkEditOverwrite.Name = "checkEditOverwrite";
			this.checkEditOverwrite.Properties.Caption = "Vorhandene Dateien überschreiben";
			this.checkEditOverwrite.Size = new System.Drawing.Size(350, 19);
			this.checkEditOverwrite.TabIndex = 5;
			this.checkEditOverwrite.CheckedChanged += new System.EventHandler(this.checkEditOverwrite_CheckedChanged);
			// 
			// labelControlStandWarning
			// 
			this.labelControlStandWarning.ForeColor = System.Drawing.Color.Red;
			this.labelControlStandWarning.Location = new System.Drawing.Point(10, 118);
			this.labelControlStandWarning.Name = "labelControlStandWarning";
			this.labelControlStandWarning.Size = new System.Drawing.Size(380, 13);
			this.labelControlStandWarning.Visible = false;
			// 
			// groupControlFolders
			// 
			this.groupControlFolders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupControlFolders.Controls.Add(this.treeListFolders);
			this.groupControlFolders.Location = new System.Drawing.Point(3, 149);
			this.groupControlFolders.Name = "groupControlFolders";
			this.groupControlFolders.Size = new System.Drawing.Size(760, 250);
			this.groupControlFolders.TabIndex = 1;
			this.groupControlFolders.Text = "Zu kopierende Ordner und Dateien der Quellinstallation";
			// 
			// treeListFolders
			// 
			this.treeListFolders.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
			this.treeListColumnSelected,
			this.treeListColumnName,
			this.treeListColumnSize,
			this.treeListColumnType});
			this.treeListFolders.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeListFolders.Name = "treeListFolders";
			this.treeListFolders.TabIndex = 0;
			// 
			// treeListColumnSelected
			// 
			this.treeListColumnSelected.Caption = "Kopieren";
			this.treeListColumnSelected.FieldName = "Selected";
			this.treeListColumnSelected.Name = "treeListColumnSelected";
			this.treeListColumnSelected.Visible = true;
			this.treeListColumnSelected.VisibleIndex = 0;
			// 
			// treeListColumnName
			// 
			this.treeListColumnName.Caption = "Name";
			this.treeListColumnName.FieldName = "Name";
			this.treeListColumnName.Name = "treeListColumnName";
			this.treeListColumnName.OptionsColumn.AllowEdit = false;
			this.treeListColumnName.Visible = true;
			this.treeListColumnName.VisibleIndex = 1;
			// 
			// treeListColumnSize
			// 
			this.treeListColumnSize.Caption = "Größe (KB)";
			this.treeListColumnSize.FieldName = "Size";
			this.treeListColumnSize.Name = "treeListColumnSize";
			this.treeListColumnSize.OptionsColumn.AllowEdit = false;
			this.treeListColumnSize.Visible = true;
			this.treeListColumnSize.VisibleIndex = 2;
			// 
			// treeListColumnType
			// 
			this.treeListColumnType.Caption = "Typ";
			this.treeListColumnType.FieldName = "Type";
			this.treeListColumnType.Name = "treeListColumnType";
			this.treeListColumnType.OptionsColumn.AllowEdit = false;
			this.treeListColumnType.Visible = true;
			this.treeListColumnType.VisibleIndex = 3;
			// 
			// simpleButtonValidate
			// 
			this.simpleButtonValidate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.simpleButtonValidate.Location = new System.Drawing.Point(3, 405);
			this.simpleButtonValidate.Name = "simpleButtonValidate";
			this.simpleButtonValidate.Size = new System.Drawing.Size(100, 23);
			this.simpleButtonValidate.TabIndex = 2;
			this.simpleButtonValidate.Text = "Prüfen";
			this.simpleButtonValidate.Click += new System.EventHandler(this.simpleButtonValidate_Click);
			// 
			// simpleButtonStart
			// 
			this.simpleButtonStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.simpleButtonStart.Location = new System.Drawing.Point(109, 405);
			this.simpleButtonStart.Name = "simpleButtonStart";
			this.simpleButtonStart.Size = new System.Drawing.Size(100, 23);
			this.simpleButtonStart.TabIndex = 3;
			this.simpleButtonStart.Text = "Starten";
			this.simpleButtonStart.Click += new System.EventHandler(this.simpleButtonStart_Click);
			// 
			// simpleButtonCancel
			// 
			this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.simpleButtonCancel.Enabled = false;
			this.simpleButtonCancel.Location = new System.Drawing.Point(215, 405);
			this.simpleButtonCancel.Name = "simpleButtonCancel";
			this.simpleButtonCancel.Size = new System.Drawing.Size(100, 23);
			this.simpleButtonCancel.TabIndex = 4;
			this.simpleButtonCancel.Text = "Abbrechen";
			this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
			// 
			// simpleButtonRetry
			// 
			this.simpleButtonRetry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.simpleButtonRetry.Enabled = false;
			this.simpleButtonRetry.Location = new System.Drawing.Point(321, 405);
			this.simpleButtonRetry.Name = "simpleButtonRetry";
			this.simpleButtonRetry.Size = new System.Drawing.Size(250, 23);
			this.simpleButtonRetry.TabIndex = 5;
			this.simpleButtonRetry.Text = "Nicht kopierte Dateien erneut kopieren";
			this.simpleButtonRetry.Click += new System.EventHandler(this.simpleButtonRetry_Click);
			// 
			// progressBarMain
			// 
			this.progressBarMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.progressBarMain.Location = new System.Drawing.Point(3, 434);
			this.progressBarMain.Name = "progressBarMain";
			this.progressBarMain.Size = new System.Drawing.Size(760, 18);
			this.progressBarMain.TabIndex = 6;
			// 
			// progressBarDetail
			// 
			this.progressBarDetail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.progressBarDetail.Location = new System.Drawing.Point(3, 456);
			this.progressBarDetail.Name = "progressBarDetail";
			this.progressBarDetail.Size = new System.Drawing.Size(760, 18);
			this.progressBarDetail.TabIndex = 7;
			// 
			// labelControlInfo
			// 
			this.labelControlInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelControlInfo.Location = new System.Drawing.Point(3, 478);
			this.labelControlInfo.Name = "labelControlInfo";
			this.labelControlInfo.Size = new System.Drawing.Size(760, 30);
			// 
			// labelControlCurrentItem
			// 
			this.labelControlCurrentItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelControlCurrentItem.Location = new System.Drawing.Point(3, 510);
			this.labelControlCurrentItem.Name = "labelControlCurrentItem";
			this.labelControlCurrentItem.Size = new System.Drawing.Size(760, 13);
			// 
			// groupControlErrors
			// 
			this.groupControlErrors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupControlErrors.Controls.Add(this.gridControlErrors);
			this.groupControlErrors.Location = new System.Drawing.Point(3, 529);
			this.groupControlErrors.Name = "groupControlErrors";
			this.groupControlErrors.Size = new System.Drawing.Size(760, 150);
			this.groupControlErrors.TabIndex = 8;
			this.groupControlErrors.Text = "Fehler";
			// 
			// gridControlErrors
			// 
			this.gridControlErrors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControlErrors.MainView = this.gridViewErrors;
			this.gridControlErrors.Name = "gridControlErrors";
			this.gridControlErrors.TabIndex = 0;
			this.gridControlErrors.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridViewErrors});
			// 
			// gridViewErrors
			// 
			this.gridViewErrors.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColumnName,
			this.gridColumnMessage});
			this.gridViewErrors.GridControl = this.gridControlErrors;
			this.gridViewErrors.Name = "gridViewErrors";
			this.gridViewErrors.OptionsBehavior.Editable = false;
			// 
			// gridColumnName
			// 
			this.gridColumnName.Caption = "Betrifft";
			this.gridColumnName.FieldName = "Name";
			this.gridColumnName.Name = "gridColumnName";
			this.gridColumnName.Visible = true;
			this.gridColumnName.VisibleIndex = 0;
			this.gridColumnName.Width = 250;
			// 
			// gridColumnMessage
			// 
			this.gridColumnMessage.Caption = "Meldung";
			this.gridColumnMessage.FieldName = "Message";
			this.gridColumnMessage.Name = "gridColumnMessage";
			this.gridColumnMessage.Visible = true;
			this.gridColumnMessage.VisibleIndex = 1;
			this.gridColumnMessage.Width = 500;
			// 
			// PluginUserControl
			// 
			this.Controls.Add(this.groupControlInstallation);
			this.Controls.Add(this.groupControlFolders);
			this.Controls.Add(this.simpleButtonValidate);
			this.Controls.Add(this.simpleButtonStart);
			this.Controls.Add(this.simpleButtonCancel);
			this.Controls.Add(this.simpleButtonRetry);
			this.Controls.Add(this.progressBarMain);
			this.Controls.Add(this.progressBarDetail);
			this.Controls.Add(this.labelControlInfo);
			this.Controls.Add(this.labelControlCurrentItem);
			this.Controls.Add(this.groupControlErrors);
			this.Name = "PluginUserControl";
			this.Size = new System.Drawing.Size(766, 682);
			((System.ComponentModel.ISupportInitialize)(this.groupControlInstallation)).EndInit();
			this.groupControlInstallation.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControlFolders)).EndInit();
			this.groupControlFolders.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeListFolders)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlErrors)).EndInit();
			this.groupControlErrors.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControlErrors)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewErrors)).EndInit();
			this.ResumeLayout(false);
		}

		private DevExpress.XtraEditors.GroupControl groupControlInstallation;
		private DevExpress.XtraEditors.LabelControl labelControlSource;
		private DevExpress.XtraEditors.ButtonEdit buttonEditSource;
		private DevExpress.XtraEditors.LabelControl labelControlTarget;
		private DevExpress.XtraEditors.ButtonEdit buttonEditTarget;
		private DevExpress.XtraEditors.LabelControl labelControlDatabase;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDatabase;
		private DevExpress.XtraEditors.CheckEdit checkEditStopServices;
		private DevExpress.XtraEditors.CheckEdit checkEditOverwrite;
		private DevExpress.XtraEditors.LabelControl labelControlStandWarning;
		private DevExpress.XtraEditors.GroupControl groupControlFolders;
		private DevExpress.XtraTreeList.TreeList treeListFolders;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnSelected;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnName;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnSize;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnType;
		private DevExpress.XtraEditors.SimpleButton simpleButtonValidate;
		private DevExpress.XtraEditors.SimpleButton simpleButtonStart;
		private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
		private DevExpress.XtraEditors.SimpleButton simpleButtonRetry;
		private DevExpress.XtraEditors.ProgressBarControl progressBarMain;
		private DevExpress.XtraEditors.ProgressBarControl progressBarDetail;
		private DevExpress.XtraEditors.LabelControl labelControlInfo;
		private DevExpress.XtraEditors.LabelControl labelControlCurrentItem;
		private DevExpress.XtraEditors.GroupControl groupControlErrors;
		private DevExpress.XtraGrid.GridControl gridControlErrors;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewErrors;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnMessage;
	}
}
