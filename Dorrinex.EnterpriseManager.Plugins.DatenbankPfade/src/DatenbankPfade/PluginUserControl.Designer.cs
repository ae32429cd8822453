namespace Dorrinex.EnterpriseManager.Plugins.DatenbankPfade
{
	partial class PluginUserControl
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;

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
			this.groupControlFastObjects = new DevExpress.XtraEditors.GroupControl();
			this.textEditServerpath = new DevExpress.XtraEditors.TextEdit();
			this.textEditAccesspath = new DevExpress.XtraEditors.TextEdit();
			this.labelControlAccesspath = new DevExpress.XtraEditors.LabelControl();
			this.labelControlServerpath = new DevExpress.XtraEditors.LabelControl();
			this.groupControlDorrinexInstallPfade = new DevExpress.XtraEditors.GroupControl();
			this.textEditzmisdata = new DevExpress.XtraEditors.TextEdit();
			this.textEditZmisO = new DevExpress.XtraEditors.TextEdit();
			this.textEditModulpath = new DevExpress.XtraEditors.TextEdit();
			this.textEditConfig = new DevExpress.XtraEditors.TextEdit();
			this.textEditAdoffice = new DevExpress.XtraEditors.TextEdit();
			this.labelControlzmisdata = new DevExpress.XtraEditors.LabelControl();
			this.labelControlZmisO = new DevExpress.XtraEditors.LabelControl();
			this.labelControlModulpath = new DevExpress.XtraEditors.LabelControl();
			this.labelControlConfig = new DevExpress.XtraEditors.LabelControl();
			this.labelControlAdoffice = new DevExpress.XtraEditors.LabelControl();
			this.groupControlWindowspfade = new DevExpress.XtraEditors.GroupControl();
			this.textEditWinsysdir = new DevExpress.XtraEditors.TextEdit();
			this.textEditWindir = new DevExpress.XtraEditors.TextEdit();
			this.textEditUserprofile = new DevExpress.XtraEditors.TextEdit();
			this.textEditSystemroot = new DevExpress.XtraEditors.TextEdit();
			this.textEditProgramfiles = new DevExpress.XtraEditors.TextEdit();
			this.textEditAllusersprofile = new DevExpress.XtraEditors.TextEdit();
			this.labelControlWinsysdir = new DevExpress.XtraEditors.LabelControl();
			this.labelControlWindir = new DevExpress.XtraEditors.LabelControl();
			this.labelControlUserprofile = new DevExpress.XtraEditors.LabelControl();
			this.labelControlSystemroot = new DevExpress.XtraEditors.LabelControl();
			this.labelControlProframfiles = new DevExpress.XtraEditors.LabelControl();
			this.labelControlAllusersprofile = new DevExpress.XtraEditors.LabelControl();
			this.groupControlDatenpfade = new DevExpress.XtraEditors.GroupControl();
			this.textEditScanpath = new DevExpress.XtraEditors.TextEdit();
			this.textEditSteupath = new DevExpress.XtraEditors.TextEdit();
			this.textEditRechpath = new DevExpress.XtraEditors.TextEdit();
			this.textEditListpath = new DevExpress.XtraEditors.TextEdit();
			this.textEditDocpath = new DevExpress.XtraEditors.TextEdit();
			this.textEditDatapath = new DevExpress.XtraEditors.TextEdit();
			this.textEditCmspath = new DevExpress.XtraEditors.TextEdit();
			this.labelControlSteupath = new DevExpress.XtraEditors.LabelControl();
			this.labelControlScanpath = new DevExpress.XtraEditors.LabelControl();
			this.labelControlRechpath = new DevExpress.XtraEditors.LabelControl();
			this.labelControlListpath = new DevExpress.XtraEditors.LabelControl();
			this.labelControlDocpath = new DevExpress.XtraEditors.LabelControl();
			this.labelControlDatapath = new DevExpress.XtraEditors.LabelControl();
			this.labelControlCmspath = new DevExpress.XtraEditors.LabelControl();
			this.groupControlOfficepfade = new DevExpress.XtraEditors.GroupControl();
			this.textEditWinword = new DevExpress.XtraEditors.TextEdit();
			this.textEditOutlook = new DevExpress.XtraEditors.TextEdit();
			this.textEditExcel = new DevExpress.XtraEditors.TextEdit();
			this.labelControlWinword = new DevExpress.XtraEditors.LabelControl();
			this.labelControlOutlook = new DevExpress.XtraEditors.LabelControl();
			this.labelControlExcel = new DevExpress.XtraEditors.LabelControl();
			this.components = new System.ComponentModel.Container();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar3 = new DevExpress.XtraBars.Bar();
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barEditItemSelectedDbName = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.labelControl_keinServerpfad = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.groupControlFastObjects)).BeginInit();
			this.groupControlFastObjects.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditServerpath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditAccesspath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlDorrinexInstallPfade)).BeginInit();
			this.groupControlDorrinexInstallPfade.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditzmisdata.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditZmisO.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditModulpath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditConfig.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditAdoffice.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlWindowspfade)).BeginInit();
			this.groupControlWindowspfade.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditWinsysdir.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditWindir.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditUserprofile.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditSystemroot.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditProgramfiles.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditAllusersprofile.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlDatenpfade)).BeginInit();
			this.groupControlDatenpfade.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditScanpath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditSteupath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditRechpath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditListpath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditDocpath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditDatapath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditCmspath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlOfficepfade)).BeginInit();
			this.groupControlOfficepfade.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditWinword.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditOutlook.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditExcel.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
			this.SuspendLayout();
			// 
			// groupControlFastObjects
			// 
			this.groupControlFastObjects.Controls.Add(this.textEditServerpath);
			this.groupControlFastObjects.Controls.Add(this.textEditAccesspath);
			this.groupControlFastObjects.Controls.Add(this.labelControlAccesspath);
			this.groupControlFastObjects.Controls.Add(this.labelControlServerpath);
			this.groupControlFastObjects.Location = new System.Drawing.Point(490, 342);
			this.groupControlFastObjects.Name = "groupControlFastObjects";
			this.groupControlFastObjects.Size = new System.Drawing.Size(552, 85);
			this.groupControlFastObjects.TabIndex = 1;
			this.groupControlFastObjects.Text = "Fast Objects Server";
			// 
			// textEditServerpath
			// 
			this.textEditServerpath.Enabled = false;
			this.textEditServerpath.Location = new System.Drawing.Point(136, 51);
			this.textEditServerpath.Name = "textEditServerpath";
			this.textEditServerpath.Size = new System.Drawing.Size(411, 20);
			this.textEditServerpath.TabIndex = 8;
			// 
			// textEditAccesspath
			// 
			this.textEditAccesspath.Enabled = false;
			this.textEditAccesspath.Location = new System.Drawing.Point(136, 25);
			this.textEditAccesspath.Name = "textEditAccesspath";
			this.textEditAccesspath.Size = new System.Drawing.Size(411, 20);
			this.textEditAccesspath.TabIndex = 7;
			// 
			// labelControlAccesspath
			// 
			this.labelControlAccesspath.Location = new System.Drawing.Point(5, 24);
			this.labelControlAccesspath.Name = "labelControlAccesspath";
			this.labelControlAccesspath.Size = new System.Drawing.Size(55, 13);
			this.labelControlAccesspath.TabIndex = 2;
			this.labelControlAccesspath.Text = "Accesspath";
			// 
			// labelControlServerpath
			// 
			this.labelControlServerpath.Location = new System.Drawing.Point(5, 50);
			this.labelControlServerpath.Name = "labelControlServerpath";
			this.labelControlServerpath.Size = new System.Drawing.Size(54, 13);
			this.labelControlServerpath.TabIndex = 1;
			this.labelControlServerpath.Text = "Serverpath";
			// 
			// groupControlDorrinexInstallPfade
			// 
			this.groupControlDorrinexInstallPfade.Controls.Add(this.textEditzmisdata);
			this.groupControlDorrinexInstallPfade.Controls.Add(this.textEditZmisO);
			this.groupControlDorrinexInstallPfade.Controls.Add(this.textEditModulpath);
			this.groupControlDorrinexInstallPfade.Controls.Add(this.textEditConfig);
			this.groupControlDorrinexInstallPfade.Controls.Add(this.textEditAdoffice);
			this.groupControlDorrinexInstallPfade.Controls.Add(this.labelControlzmisdata);
			this.groupControlDorrinexInstallPfade.Controls.Add(this.labelControlZmisO);
			this.groupControlDorrinexInstallPfade.Controls.Add(this.labelControlModulpath);
			this.groupControlDorrinexInstallPfade.Controls.Add(this.labelControlConfig);
			this.groupControlDorrinexInstallPfade.Controls.Add(this.labelControlAdoffice);
			this.groupControlDorrinexInstallPfade.Location = new System.Drawing.Point(3, 30);
			this.groupControlDorrinexInstallPfade.Name = "groupControlDorrinexInstallPfade";
			this.groupControlDorrinexInstallPfade.Size = new System.Drawing.Size(481, 185);
			this.groupControlDorrinexInstallPfade.TabIndex = 2;
			this.groupControlDorrinexInstallPfade.Text = "Dorrinex Installationspfade";
			// 
			// textEditzmisdata
			// 
			this.textEditzmisdata.Enabled = false;
			this.textEditzmisdata.Location = new System.Drawing.Point(124, 131);
			this.textEditzmisdata.Name = "textEditzmisdata";
			this.textEditzmisdata.Size = new System.Drawing.Size(352, 20);
			this.textEditzmisdata.TabIndex = 11;
			// 
			// textEditZmisO
			// 
			this.textEditZmisO.Enabled = false;
			this.textEditZmisO.Location = new System.Drawing.Point(124, 105);
			this.textEditZmisO.Name = "textEditZmisO";
			this.textEditZmisO.Size = new System.Drawing.Size(352, 20);
			this.textEditZmisO.TabIndex = 9;
			// 
			// textEditModulpath
			// 
			this.textEditModulpath.Enabled = false;
			this.textEditModulpath.Location = new System.Drawing.Point(124, 79);
			this.textEditModulpath.Name = "textEditModulpath";
			this.textEditModulpath.Size = new System.Drawing.Size(352, 20);
			this.textEditModulpath.TabIndex = 8;
			// 
			// textEditConfig
			// 
			this.textEditConfig.Enabled = false;
			this.textEditConfig.Location = new System.Drawing.Point(124, 53);
			this.textEditConfig.Name = "textEditConfig";
			this.textEditConfig.Size = new System.Drawing.Size(352, 20);
			this.textEditConfig.TabIndex = 7;
			// 
			// textEditAdoffice
			// 
			this.textEditAdoffice.Enabled = false;
			this.textEditAdoffice.Location = new System.Drawing.Point(124, 25);
			this.textEditAdoffice.Name = "textEditAdoffice";
			this.textEditAdoffice.Size = new System.Drawing.Size(352, 20);
			this.textEditAdoffice.TabIndex = 6;
			// 
			// labelControlzmisdata
			// 
			this.labelControlzmisdata.Location = new System.Drawing.Point(5, 130);
			this.labelControlzmisdata.Name = "labelControlzmisdata";
			this.labelControlzmisdata.Size = new System.Drawing.Size(64, 13);
			this.labelControlzmisdata.TabIndex = 5;
			this.labelControlzmisdata.Text = "Dorrinex Data";
			// 
			// labelControlZmisO
			// 
			this.labelControlZmisO.Location = new System.Drawing.Point(5, 104);
			this.labelControlZmisO.Name = "labelControlZmisO";
			this.labelControlZmisO.Size = new System.Drawing.Size(38, 13);
			this.labelControlZmisO.TabIndex = 3;
			this.labelControlZmisO.Text = "Dorrinex";
			// 
			// labelControlModulpath
			// 
			this.labelControlModulpath.Location = new System.Drawing.Point(5, 78);
			this.labelControlModulpath.Name = "labelControlModulpath";
			this.labelControlModulpath.Size = new System.Drawing.Size(50, 13);
			this.labelControlModulpath.TabIndex = 2;
			this.labelControlModulpath.Text = "Modulpath";
			// 
			// labelControlConfig
			// 
			this.labelControlConfig.Location = new System.Drawing.Point(5, 52);
			this.labelControlConfig.Name = "labelControlConfig";
			this.labelControlConfig.Size = new System.Drawing.Size(31, 13);
			this.labelControlConfig.TabIndex = 1;
			this.labelControlConfig.Text = "Config";
			// 
			// labelControlAdoffice
			// 
			this.labelControlAdoffice.Location = new System.Drawing.Point(5, 26);
			this.labelControlAdoffice.Name = "labelControlAdoffice";
			this.labelControlAdoffice.Size = new System.Drawing.Size(40, 13);
			this.labelControlAdoffice.TabIndex = 0;
			this.labelControlAdoffice.Text = "Adoffice";
			// 
			// groupControlWindowspfade
			// 
			this.groupControlWindowspfade.Controls.Add(this.textEditWinsysdir);
			this.groupControlWindowspfade.Controls.Add(this.textEditWindir);
			this.groupControlWindowspfade.Controls.Add(this.textEditUserprofile);
			this.groupControlWindowspfade.Controls.Add(this.textEditSystemroot);
			this.groupControlWindowspfade.Controls.Add(this.textEditProgramfiles);
			this.groupControlWindowspfade.Controls.Add(this.textEditAllusersprofile);
			this.groupControlWindowspfade.Controls.Add(this.labelControlWinsysdir);
			this.groupControlWindowspfade.Controls.Add(this.labelControlWindir);
			this.groupControlWindowspfade.Controls.Add(this.labelControlUserprofile);
			this.groupControlWindowspfade.Controls.Add(this.labelControlSystemroot);
			this.groupControlWindowspfade.Controls.Add(this.labelControlProframfiles);
			this.groupControlWindowspfade.Controls.Add(this.labelControlAllusersprofile);
			this.groupControlWindowspfade.Location = new System.Drawing.Point(490, 30);
			this.groupControlWindowspfade.Name = "groupControlWindowspfade";
			this.groupControlWindowspfade.Size = new System.Drawing.Size(552, 185);
			this.groupControlWindowspfade.TabIndex = 3;
			this.groupControlWindowspfade.Text = "Windowspfade";
			// 
			// textEditWinsysdir
			// 
			this.textEditWinsysdir.Enabled = false;
			this.textEditWinsysdir.Location = new System.Drawing.Point(136, 155);
			this.textEditWinsysdir.Name = "textEditWinsysdir";
			this.textEditWinsysdir.Size = new System.Drawing.Size(411, 20);
			this.textEditWinsysdir.TabIndex = 13;
			// 
			// textEditWindir
			// 
			this.textEditWindir.Enabled = false;
			this.textEditWindir.Location = new System.Drawing.Point(136, 129);
			this.textEditWindir.Name = "textEditWindir";
			this.textEditWindir.Size = new System.Drawing.Size(411, 20);
			this.textEditWindir.TabIndex = 12;
			// 
			// textEditUserprofile
			// 
			this.textEditUserprofile.Enabled = false;
			this.textEditUserprofile.Location = new System.Drawing.Point(136, 103);
			this.textEditUserprofile.Name = "textEditUserprofile";
			this.textEditUserprofile.Size = new System.Drawing.Size(411, 20);
			this.textEditUserprofile.TabIndex = 11;
			// 
			// textEditSystemroot
			// 
			this.textEditSystemroot.Enabled = false;
			this.textEditSystemroot.Location = new System.Drawing.Point(136, 77);
			this.textEditSystemroot.Name = "textEditSystemroot";
			this.textEditSystemroot.Size = new System.Drawing.Size(411, 20);
			this.textEditSystemroot.TabIndex = 10;
			// 
			// textEditProgramfiles
			// 
			this.textEditProgramfiles.Enabled = false;
			this.textEditProgramfiles.Location = new System.Drawing.Point(136, 51);
			this.textEditProgramfiles.Name = "textEditProgramfiles";
			this.textEditProgramfiles.Size = new System.Drawing.Size(411, 20);
			this.textEditProgramfiles.TabIndex = 9;
			// 
			// textEditAllusersprofile
			// 
			this.textEditAllusersprofile.Enabled = false;
			this.textEditAllusersprofile.Location = new System.Drawing.Point(136, 25);
			this.textEditAllusersprofile.Name = "textEditAllusersprofile";
			this.textEditAllusersprofile.Size = new System.Drawing.Size(411, 20);
			this.textEditAllusersprofile.TabIndex = 8;
			// 
			// labelControlWinsysdir
			// 
			this.labelControlWinsysdir.Location = new System.Drawing.Point(5, 154);
			this.labelControlWinsysdir.Name = "labelControlWinsysdir";
			this.labelControlWinsysdir.Size = new System.Drawing.Size(46, 13);
			this.labelControlWinsysdir.TabIndex = 6;
			this.labelControlWinsysdir.Text = "Winsysdir";
			// 
			// labelControlWindir
			// 
			this.labelControlWindir.Location = new System.Drawing.Point(5, 128);
			this.labelControlWindir.Name = "labelControlWindir";
			this.labelControlWindir.Size = new System.Drawing.Size(30, 13);
			this.labelControlWindir.TabIndex = 5;
			this.labelControlWindir.Text = "Windir";
			// 
			// labelControlUserprofile
			// 
			this.labelControlUserprofile.Location = new System.Drawing.Point(5, 102);
			this.labelControlUserprofile.Name = "labelControlUserprofile";
			this.labelControlUserprofile.Size = new System.Drawing.Size(52, 13);
			this.labelControlUserprofile.TabIndex = 4;
			this.labelControlUserprofile.Text = "Userprofile";
			// 
			// labelControlSystemroot
			// 
			this.labelControlSystemroot.Location = new System.Drawing.Point(5, 76);
			this.labelControlSystemroot.Name = "labelControlSystemroot";
			this.labelControlSystemroot.Size = new System.Drawing.Size(55, 13);
			this.labelControlSystemroot.TabIndex = 3;
			this.labelControlSystemroot.Text = "Systemroot";
			// 
			// labelControlProframfiles
			// 
			this.labelControlProframfiles.Location = new System.Drawing.Point(5, 50);
			this.labelControlProframfiles.Name = "labelControlProframfiles";
			this.labelControlProframfiles.Size = new System.Drawing.Size(59, 13);
			this.labelControlProframfiles.TabIndex = 2;
			this.labelControlProframfiles.Text = "Programfiles";
			// 
			// labelControlAllusersprofile
			// 
			this.labelControlAllusersprofile.Location = new System.Drawing.Point(5, 24);
			this.labelControlAllusersprofile.Name = "labelControlAllusersprofile";
			this.labelControlAllusersprofile.Size = new System.Drawing.Size(67, 13);
			this.labelControlAllusersprofile.TabIndex = 1;
			this.labelControlAllusersprofile.Text = "Allusersprofile";
			// 
			// groupControlDatenpfade
			// 
			this.groupControlDatenpfade.Controls.Add(this.textEditScanpath);
			this.groupControlDatenpfade.Controls.Add(this.textEditSteupath);
			this.groupControlDatenpfade.Controls.Add(this.textEditRechpath);
			this.groupControlDatenpfade.Controls.Add(this.textEditListpath);
			this.groupControlDatenpfade.Controls.Add(this.textEditDocpath);
			this.groupControlDatenpfade.Controls.Add(this.textEditDatapath);
			this.groupControlDatenpfade.Controls.Add(this.textEditCmspath);
			this.groupControlDatenpfade.Controls.Add(this.labelControlSteupath);
			this.groupControlDatenpfade.Controls.Add(this.labelControlScanpath);
			this.groupControlDatenpfade.Controls.Add(this.labelControlRechpath);
			this.groupControlDatenpfade.Controls.Add(this.labelControlListpath);
			this.groupControlDatenpfade.Controls.Add(this.labelControlDocpath);
			this.groupControlDatenpfade.Controls.Add(this.labelControlDatapath);
			this.groupControlDatenpfade.Controls.Add(this.labelControlCmspath);
			this.groupControlDatenpfade.Location = new System.Drawing.Point(4, 221);
			this.groupControlDatenpfade.Name = "groupControlDatenpfade";
			this.groupControlDatenpfade.Size = new System.Drawing.Size(480, 208);
			this.groupControlDatenpfade.TabIndex = 4;
			this.groupControlDatenpfade.Text = "Datenpfade";
			// 
			// textEditScanpath
			// 
			this.textEditScanpath.Enabled = false;
			this.textEditScanpath.Location = new System.Drawing.Point(123, 155);
			this.textEditScanpath.Name = "textEditScanpath";
			this.textEditScanpath.Size = new System.Drawing.Size(352, 20);
			this.textEditScanpath.TabIndex = 14;
			// 
			// textEditSteupath
			// 
			this.textEditSteupath.Enabled = false;
			this.textEditSteupath.Location = new System.Drawing.Point(123, 181);
			this.textEditSteupath.Name = "textEditSteupath";
			this.textEditSteupath.Size = new System.Drawing.Size(352, 20);
			this.textEditSteupath.TabIndex = 13;
			// 
			// textEditRechpath
			// 
			this.textEditRechpath.Enabled = false;
			this.textEditRechpath.Location = new System.Drawing.Point(123, 129);
			this.textEditRechpath.Name = "textEditRechpath";
			this.textEditRechpath.Size = new System.Drawing.Size(352, 20);
			this.textEditRechpath.TabIndex = 12;
			// 
			// textEditListpath
			// 
			this.textEditListpath.Enabled = false;
			this.textEditListpath.Location = new System.Drawing.Point(123, 103);
			this.textEditListpath.Name = "textEditListpath";
			this.textEditListpath.Size = new System.Drawing.Size(352, 20);
			this.textEditListpath.TabIndex = 11;
			// 
			// textEditDocpath
			// 
			this.textEditDocpath.Enabled = false;
			this.textEditDocpath.Location = new System.Drawing.Point(123, 77);
			this.textEditDocpath.Name = "textEditDocpath";
			this.textEditDocpath.Size = new System.Drawing.Size(352, 20);
			this.textEditDocpath.TabIndex = 10;
			// 
			// textEditDatapath
			// 
			this.textEditDatapath.Enabled = false;
			this.textEditDatapath.Location = new System.Drawing.Point(123, 51);
			this.textEditDatapath.Name = "textEditDatapath";
			this.textEditDatapath.Size = new System.Drawing.Size(352, 20);
			this.textEditDatapath.TabIndex = 9;
			// 
			// textEditCmspath
			// 
			this.textEditCmspath.Enabled = false;
			this.textEditCmspath.Location = new System.Drawing.Point(123, 25);
			this.textEditCmspath.Name = "textEditCmspath";
			this.textEditCmspath.Size = new System.Drawing.Size(352, 20);
			this.textEditCmspath.TabIndex = 8;
			// 
			// labelControlSteupath
			// 
			this.labelControlSteupath.Location = new System.Drawing.Point(5, 180);
			this.labelControlSteupath.Name = "labelControlSteupath";
			this.labelControlSteupath.Size = new System.Drawing.Size(44, 13);
			this.labelControlSteupath.TabIndex = 7;
			this.labelControlSteupath.Text = "Steupath";
			// 
			// labelControlScanpath
			// 
			this.labelControlScanpath.Location = new System.Drawing.Point(5, 154);
			this.labelControlScanpath.Name = "labelControlScanpath";
			this.labelControlScanpath.Size = new System.Drawing.Size(45, 13);
			this.labelControlScanpath.TabIndex = 6;
			this.labelControlScanpath.Text = "Scanpath";
			// 
			// labelControlRechpath
			// 
			this.labelControlRechpath.Location = new System.Drawing.Point(5, 128);
			this.labelControlRechpath.Name = "labelControlRechpath";
			this.labelControlRechpath.Size = new System.Drawing.Size(46, 13);
			this.labelControlRechpath.TabIndex = 5;
			this.labelControlRechpath.Text = "Rechpath";
			// 
			// labelControlListpath
			// 
			this.labelControlListpath.Location = new System.Drawing.Point(5, 102);
			this.labelControlListpath.Name = "labelControlListpath";
			this.labelControlListpath.Size = new System.Drawing.Size(38, 13);
			this.labelControlListpath.TabIndex = 4;
			this.labelControlListpath.Text = "Listpath";
			// 
			// labelControlDocpath
			// 
			this.labelControlDocpath.Location = new System.Drawing.Point(5, 76);
			this.labelControlDocpath.Name = "labelControlDocpath";
			this.labelControlDocpath.Size = new System.Drawing.Size(40, 13);
			this.labelControlDocpath.TabIndex = 3;
			this.labelControlDocpath.Text = "Docpath";
			// 
			// labelControlDatapath
			// 
			this.labelControlDatapath.Location = new System.Drawing.Point(5, 50);
			this.labelControlDatapath.Name = "labelControlDatapath";
			this.labelControlDatapath.Size = new System.Drawing.Size(45, 13);
			this.labelControlDatapath.TabIndex = 2;
			this.labelControlDatapath.Text = "Datapath";
			// 
			// labelControlCmspath
			// 
			this.labelControlCmspath.Location = new System.Drawing.Point(5, 24);
			this.labelControlCmspath.Name = "labelControlCmspath";
			this.labelControlCmspath.Size = new System.Drawing.Size(42, 13);
			this.labelControlCmspath.TabIndex = 1;
			this.labelControlCmspath.Text = "Cmspath";
			// 
			// groupControlOfficepfade
			// 
			this.groupControlOfficepfade.Controls.Add(this.textEditWinword);
			this.groupControlOfficepfade.Controls.Add(this.textEditOutlook);
			this.groupControlOfficepfade.Controls.Add(this.textEditExcel);
			this.groupControlOfficepfade.Controls.Add(this.labelControlWinword);
			this.groupControlOfficepfade.Controls.Add(this.labelControlOutlook);
			this.groupControlOfficepfade.Controls.Add(this.labelControlExcel);
			this.groupControlOfficepfade.Location = new System.Drawing.Point(490, 221);
			this.groupControlOfficepfade.Name = "groupControlOfficepfade";
			this.groupControlOfficepfade.Size = new System.Drawing.Size(552, 115);
			this.groupControlOfficepfade.TabIndex = 5;
			this.groupControlOfficepfade.Text = "Officepfade";
			// 
			// textEditWinword
			// 
			this.textEditWinword.Enabled = false;
			this.textEditWinword.Location = new System.Drawing.Point(136, 77);
			this.textEditWinword.Name = "textEditWinword";
			this.textEditWinword.Size = new System.Drawing.Size(411, 20);
			this.textEditWinword.TabIndex = 9;
			// 
			// textEditOutlook
			// 
			this.textEditOutlook.Enabled = false;
			this.textEditOutlook.Location = new System.Drawing.Point(136, 51);
			this.textEditOutlook.Name = "textEditOutlook";
			this.textEditOutlook.Size = new System.Drawing.Size(411, 20);
			this.textEditOutlook.TabIndex = 8;
			// 
			// textEditExcel
			// 
			this.textEditExcel.Enabled = false;
			this.textEditExcel.Location = new System.Drawing.Point(136, 25);
			this.textEditExcel.Name = "textEditExcel";
			this.textEditExcel.Size = new System.Drawing.Size(411, 20);
			this.textEditExcel.TabIndex = 7;
			// 
			// labelControlWinword
			// 
			this.labelControlWinword.Location = new System.Drawing.Point(5, 76);
			this.labelControlWinword.Name = "labelControlWinword";
			this.labelControlWinword.Size = new System.Drawing.Size(42, 13);
			this.labelControlWinword.TabIndex = 3;
			this.labelControlWinword.Text = "Winword";
			// 
			// labelControlOutlook
			// 
			this.labelControlOutlook.Location = new System.Drawing.Point(5, 50);
			this.labelControlOutlook.Name = "labelControlOutlook";
			this.labelControlOutlook.Size = new System.Drawing.Size(37, 13);
			this.labelControlOutlook.TabIndex = 2;
			this.labelControlOutlook.Text = "Outlook";
			// 
			// labelControlExcel
			// 
			this.labelControlExcel.Location = new System.Drawing.Point(5, 24);
			this.labelControlExcel.Name = "labelControlExcel";
			this.labelControlExcel.Size = new System.Drawing.Size(25, 13);
			this.labelControlExcel.TabIndex = 1;
			this.labelControlExcel.Text = "Excel";
			// 
			// barManager1
			// 
			this.barManager1.AllowCustomization = false;
			this.barManager1.AllowQuickCustomization = false;
			this.barManager1.AllowShowToolbarsPopup = false;
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3,
            this.bar1});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barEditItemSelectedDbName});
			this.barManager1.MaxItemId = 1;
			this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1});
			this.barManager1.StatusBar = this.bar3;
			// 
			// bar3
			// 
			this.bar3.BarName = "Status bar";
			this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.bar3.DockCol = 0;
			this.bar3.DockRow = 0;
			this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.bar3.OptionsBar.AllowQuickCustomization = false;
			this.bar3.OptionsBar.DrawDragBorder = false;
			this.bar3.OptionsBar.UseWholeRow = true;
			this.bar3.Text = "Status bar";
			// 
			// bar1
			// 
			this.bar1.BarName = "Custom 4";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barEditItemSelectedDbName, "", false, true, true, 220)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DisableClose = true;
			this.bar1.OptionsBar.DisableCustomization = true;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.MultiLine = true;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "Custom 4";
			// 
			// barEditItemSelectedDbName
			// 
			this.barEditItemSelectedDbName.Caption = "Datenbankauswahl";
			this.barEditItemSelectedDbName.Edit = this.repositoryItemButtonEdit1;
			this.barEditItemSelectedDbName.Id = 0;
			this.barEditItemSelectedDbName.Name = "barEditItemSelectedDbName";
			// 
			// repositoryItemButtonEdit1
			// 
			this.repositoryItemButtonEdit1.AutoHeight = false;
			this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
			this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.repositoryItemButtonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonClick);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Size = new System.Drawing.Size(1059, 29);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 467);
			this.barDockControlBottom.Size = new System.Drawing.Size(1059, 23);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 29);
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 438);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(1059, 29);
			this.barDockControlRight.Size = new System.Drawing.Size(0, 438);
			// 
			// labelControl_keinServerpfad
			// 
			this.labelControl_keinServerpfad.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelControl_keinServerpfad.Appearance.ForeColor = System.Drawing.Color.Red;
			this.labelControl_keinServerpfad.Location = new System.Drawing.Point(8, 435);
			this.labelControl_keinServerpfad.Name = "labelControl_keinServerpfad";
			this.labelControl_keinServerpfad.Size = new System.Drawing.Size(230, 23);
			this.labelControl_keinServerpfad.TabIndex = 10;
			this.labelControl_keinServerpfad.Text = "Kein Serverpfad vorhanden";
			this.labelControl_keinServerpfad.Visible = false;
			// 
			// PluginUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.labelControl_keinServerpfad);
			this.Controls.Add(this.groupControlOfficepfade);
			this.Controls.Add(this.groupControlDatenpfade);
			this.Controls.Add(this.groupControlWindowspfade);
			this.Controls.Add(this.groupControlDorrinexInstallPfade);
			this.Controls.Add(this.groupControlFastObjects);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "PluginUserControl";
			this.Size = new System.Drawing.Size(1059, 490);
			((System.ComponentModel.ISupportInitialize)(this.groupControlFastObjects)).EndInit();
			this.groupControlFastObjects.ResumeLayout(false);
			this.groupControlFastObjects.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditServerpath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditAccesspath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlDorrinexInstallPfade)).EndInit();
			this.groupControlDorrinexInstallPfade.ResumeLayout(false);
			this.groupControlDorrinexInstallPfade.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditzmisdata.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditZmisO.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditModulpath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditConfig.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditAdoffice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlWindowspfade)).EndInit();
			this.groupControlWindowspfade.ResumeLayout(false);
			this.groupControlWindowspfade.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditWinsysdir.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditWindir.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditUserprofile.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditSystemroot.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditProgramfiles.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditAllusersprofile.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlDatenpfade)).EndInit();
			this.groupControlDatenpfade.ResumeLayout(false);
			this.groupControlDatenpfade.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditScanpath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditSteupath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditRechpath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditListpath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditDocpath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditDatapath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditCmspath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlOfficepfade)).EndInit();
			this.groupControlOfficepfade.ResumeLayout(false);
			this.groupControlOfficepfade.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditWinword.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditOutlook.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditExcel.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private DevExpress.XtraEditors.GroupControl groupControlFastObjects;
		private DevExpress.XtraEditors.GroupControl groupControlDorrinexInstallPfade;
		private DevExpress.XtraEditors.GroupControl groupControlWindowspfade;
		private DevExpress.XtraEditors.GroupControl groupControlDatenpfade;
		private DevExpress.XtraEditors.GroupControl groupControlOfficepfade;
		private DevExpress.XtraEditors.LabelControl labelControlAccesspath;
		private DevExpress.XtraEditors.LabelControl labelControlServerpath;
		private DevExpress.XtraEditors.LabelControl labelControlzmisdata;
		private DevExpress.XtraEditors.LabelControl labelControlZmisO;
		private DevExpress.XtraEditors.LabelControl labelControlModulpath;
		private DevExpress.XtraEditors.LabelControl labelControlConfig;
		private DevExpress.XtraEditors.LabelControl labelControlAdoffice;
		private DevExpress.XtraEditors.LabelControl labelControlWinsysdir;
		private DevExpress.XtraEditors.LabelControl labelControlWindir;
		private DevExpress.XtraEditors.LabelControl labelControlUserprofile;
		private DevExpress.XtraEditors.LabelControl labelControlSystemroot;
		private DevExpress.XtraEditors.LabelControl labelControlProframfiles;
		private DevExpress.XtraEditors.LabelControl labelControlAllusersprofile;
		private DevExpress.XtraEditors.LabelControl labelControlSteupath;
		private DevExpress.XtraEditors.LabelControl labelControlScanpath;
		private DevExpress.XtraEditors.LabelControl labelControlRechpath;
		private DevExpress.XtraEditors.LabelControl labelControlListpath;
		private DevExpress.XtraEditors.LabelControl labelControlDocpath;
		private DevExpress.XtraEditors.LabelControl labelControlDatapath;
		private DevExpress.XtraEditors.LabelControl labelControlCmspath;
		private DevExpress.XtraEditors.LabelControl labelControlWinword;
		private DevExpress.XtraEditors.LabelControl labelControlOutlook;
		private DevExpress.XtraEditors.LabelControl labelControlExcel;
		private DevExpress.XtraEditors.TextEdit textEditAdoffice;
		private DevExpress.XtraEditors.TextEdit textEditServerpath;
		private DevExpress.XtraEditors.TextEdit textEditAccesspath;
		private DevExpress.XtraEditors.TextEdit textEditzmisdata;
		private DevExpress.XtraEditors.TextEdit textEditZmisO;
		private DevExpress.XtraEditors.TextEdit textEditModulpath;
		private DevExpress.XtraEditors.TextEdit textEditConfig;
		private DevExpress.XtraEditors.TextEdit textEditWinsysdir;
		private DevExpress.XtraEditors.TextEdit textEditWindir;
		private DevExpress.XtraEditors.TextEdit textEditUserprofile;
		private DevExpress.XtraEditors.TextEdit textEditSystemroot;
		private DevExpress.XtraEditors.TextEdit textEditProgramfiles;
		private DevExpress.XtraEditors.TextEdit textEditAllusersprofile;
		private DevExpress.XtraEditors.TextEdit textEditScanpath;
		private DevExpress.XtraEditors.TextEdit textEditSteupath;
		private DevExpress.XtraEditors.TextEdit textEditRechpath;
		private DevExpress.XtraEditors.TextEdit textEditListpath;
		private DevExpress.XtraEditors.TextEdit textEditDocpath;
		private DevExpress.XtraEditors.TextEdit textEditDatapath;
		private DevExpress.XtraEditors.TextEdit textEditCmspath;
		private DevExpress.XtraEditors.TextEdit textEditWinword;
		private DevExpress.XtraEditors.TextEdit textEditOutlook;
		private DevExpress.XtraEditors.TextEdit textEditExcel;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarEditItem barEditItemSelectedDbName;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
		private DevExpress.XtraBars.Bar bar3;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraEditors.LabelControl labelControl_keinServerpfad;
		private DevExpress.XtraBars.Bar bar1;
	}
}
