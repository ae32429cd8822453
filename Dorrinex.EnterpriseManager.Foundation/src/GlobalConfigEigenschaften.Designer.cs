namespace Dorrinex.EnterpriseManager.Foundation.UI
{
    partial class GlobalConfigEigenschaften
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GlobalConfigEigenschaften));
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
      this.ConfigBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.colAccessPfad = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridViewDatenbanken = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.colCustomName1 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colDbName = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colServerName = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colServerPfad = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colDatenPfad = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridControlDatenbanken = new DevExpress.XtraGrid.GridControl();
      this.groupBoxDatenbanken = new System.Windows.Forms.GroupBox();
      this.simpleButtonSave = new DevExpress.XtraEditors.SimpleButton();
      this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
      this.buttonEditLogFilePath = new DevExpress.XtraEditors.ButtonEdit();
      this.labelControlLogfilePfad = new DevExpress.XtraEditors.LabelControl();
      this.groupBoxPfade = new System.Windows.Forms.GroupBox();
      this.textEditDbLogPath = new DevExpress.XtraEditors.TextEdit();
      this.labelControlDbPath = new DevExpress.XtraEditors.LabelControl();
      this.checkEditShowDashboard = new DevExpress.XtraEditors.CheckEdit();
      this.groupBoxMail = new System.Windows.Forms.GroupBox();
      this.panelControlMail = new DevExpress.XtraEditors.PanelControl();
      this.label1 = new System.Windows.Forms.Label();
      this.textEditMailAmazonConfigSet = new DevExpress.XtraEditors.TextEdit();
      this.checkEditMailAmazon = new DevExpress.XtraEditors.CheckEdit();
      this.memoEditMailRecipients = new DevExpress.XtraEditors.MemoEdit();
      this.checkEditMailForAllPlugins = new DevExpress.XtraEditors.CheckEdit();
      this.simpleButtonMailTest = new DevExpress.XtraEditors.SimpleButton();
      this.labelControl5 = new System.Windows.Forms.Label();
      this.labelControlRecipients = new System.Windows.Forms.Label();
      this.textEditMailSender = new DevExpress.XtraEditors.TextEdit();
      this.labelControlServer = new System.Windows.Forms.Label();
      this.labelControl4 = new System.Windows.Forms.Label();
      this.labelControlAccount = new System.Windows.Forms.Label();
      this.textEditMailPassword = new DevExpress.XtraEditors.TextEdit();
      this.labelControlPort = new System.Windows.Forms.Label();
      this.textEditMailLogin = new DevExpress.XtraEditors.TextEdit();
      this.labelControlPass = new System.Windows.Forms.Label();
      this.textEditMailPort = new DevExpress.XtraEditors.TextEdit();
      this.checkEditMailSecure = new DevExpress.XtraEditors.CheckEdit();
      this.textEditMailserver = new DevExpress.XtraEditors.TextEdit();
      this.checkEditMailSsl = new DevExpress.XtraEditors.CheckEdit();
      this.checkEditEnableMail = new DevExpress.XtraEditors.CheckEdit();
      this.gridControlServer = new DevExpress.XtraGrid.GridControl();
      this.gridViewServerAuswahl = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.colCustomName = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colAddress = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colServerName1 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.serverInfoBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.groupBoxServer = new System.Windows.Forms.GroupBox();
      ((System.ComponentModel.ISupportInitialize)(this.ConfigBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridViewDatenbanken)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridControlDatenbanken)).BeginInit();
      this.groupBoxDatenbanken.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.buttonEditLogFilePath.Properties)).BeginInit();
      this.groupBoxPfade.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textEditDbLogPath.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditShowDashboard.Properties)).BeginInit();
      this.groupBoxMail.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControlMail)).BeginInit();
      this.panelControlMail.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMailAmazonConfigSet.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditMailAmazon.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.memoEditMailRecipients.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditMailForAllPlugins.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMailSender.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMailPassword.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMailLogin.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMailPort.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditMailSecure.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMailserver.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditMailSsl.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditEnableMail.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridControlServer)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridViewServerAuswahl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.serverInfoBindingSource)).BeginInit();
      this.groupBoxServer.SuspendLayout();
      this.SuspendLayout();
      // 
      // ConfigBindingSource
      // 
      this.ConfigBindingSource.DataSource = typeof(Dorrinex.EnterpriseManager.Foundation.Framework.GlobalConfiguration);
      // 
      // colAccessPfad
      // 
      this.colAccessPfad.Caption = "Accesspfad";
      this.colAccessPfad.FieldName = "AccessPfad";
      this.colAccessPfad.Name = "colAccessPfad";
      this.colAccessPfad.Visible = true;
      this.colAccessPfad.VisibleIndex = 4;
      // 
      // gridViewDatenbanken
      // 
      this.gridViewDatenbanken.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(251)))));
      this.gridViewDatenbanken.Appearance.EvenRow.Options.UseBackColor = true;
      this.gridViewDatenbanken.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
      this.gridViewDatenbanken.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
      this.gridViewDatenbanken.Appearance.FocusedRow.Options.UseBackColor = true;
      this.gridViewDatenbanken.Appearance.FocusedRow.Options.UseForeColor = true;
      this.gridViewDatenbanken.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCustomName1,
            this.colDbName,
            this.colServerName,
            this.colServerPfad,
            this.colAccessPfad,
            this.colDatenPfad});
      this.gridViewDatenbanken.GridControl = this.gridControlDatenbanken;
      this.gridViewDatenbanken.Name = "gridViewDatenbanken";
      this.gridViewDatenbanken.OptionsBehavior.Editable = false;
      this.gridViewDatenbanken.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gridViewDatenbanken.OptionsView.EnableAppearanceEvenRow = true;
      this.gridViewDatenbanken.OptionsView.ShowGroupPanel = false;
      this.gridViewDatenbanken.OptionsView.ShowIndicator = false;
      // 
      // colCustomName1
      // 
      this.colCustomName1.Caption = "Name";
      this.colCustomName1.FieldName = "CustomName";
      this.colCustomName1.Name = "colCustomName1";
      this.colCustomName1.Visible = true;
      this.colCustomName1.VisibleIndex = 0;
      // 
      // colDbName
      // 
      this.colDbName.Caption = "Interner Name";
      this.colDbName.FieldName = "Name";
      this.colDbName.Name = "colDbName";
      this.colDbName.Visible = true;
      this.colDbName.VisibleIndex = 1;
      // 
      // colServerName
      // 
      this.colServerName.Caption = "Servername";
      this.colServerName.FieldName = "ServerName";
      this.colServerName.Name = "colServerName";
      this.colServerName.Visible = true;
      this.colServerName.VisibleIndex = 2;
      // 
      // colServerPfad
      // 
      this.colServerPfad.Caption = "Serverpfad";
      this.colServerPfad.FieldName = "ServerPfad";
      this.colServerPfad.Name = "colServerPfad";
      this.colServerPfad.Visible = true;
      this.colServerPfad.VisibleIndex = 3;
      // 
      // colDatenPfad
      // 
      this.colDatenPfad.Caption = "Datenpfad";
      this.colDatenPfad.FieldName = "DatenPfad";
      this.colDatenPfad.Name = "colDatenPfad";
      this.colDatenPfad.Visible = true;
      this.colDatenPfad.VisibleIndex = 5;
      // 
      // gridControlDatenbanken
      // 
      this.gridControlDatenbanken.DataMember = "DatenbankInfos";
      this.gridControlDatenbanken.DataSource = this.ConfigBindingSource;
      this.gridControlDatenbanken.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gridControlDatenbanken.Location = new System.Drawing.Point(3, 17);
      this.gridControlDatenbanken.MainView = this.gridViewDatenbanken;
      this.gridControlDatenbanken.Name = "gridControlDatenbanken";
      this.gridControlDatenbanken.Size = new System.Drawing.Size(660, 148);
      this.gridControlDatenbanken.TabIndex = 12;
      this.gridControlDatenbanken.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDatenbanken});
      // 
      // groupBoxDatenbanken
      // 
      this.groupBoxDatenbanken.Controls.Add(this.gridControlDatenbanken);
      this.groupBoxDatenbanken.Location = new System.Drawing.Point(12, 577);
      this.groupBoxDatenbanken.Name = "groupBoxDatenbanken";
      this.groupBoxDatenbanken.Size = new System.Drawing.Size(666, 168);
      this.groupBoxDatenbanken.TabIndex = 3;
      this.groupBoxDatenbanken.TabStop = false;
      this.groupBoxDatenbanken.Text = "Datenbanken";
      // 
      // simpleButtonSave
      // 
      this.simpleButtonSave.ImageOptions.ImageIndex = 0;
      this.simpleButtonSave.ImageOptions.ImageList = this.imageCollection1;
      this.simpleButtonSave.Location = new System.Drawing.Point(12, 12);
      this.simpleButtonSave.Name = "simpleButtonSave";
      this.simpleButtonSave.Size = new System.Drawing.Size(82, 23);
      this.simpleButtonSave.TabIndex = 1;
      this.simpleButtonSave.Text = "Speichern";
      this.simpleButtonSave.Click += new System.EventHandler(this.simpleButtonSave_Click);
      // 
      // imageCollection1
      // 
      this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
      this.imageCollection1.Images.SetKeyName(0, "Speichern.png");
      // 
      // buttonEditLogFilePath
      // 
      this.buttonEditLogFilePath.Location = new System.Drawing.Point(135, 20);
      this.buttonEditLogFilePath.Name = "buttonEditLogFilePath";
      this.buttonEditLogFilePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.buttonEditLogFilePath.Size = new System.Drawing.Size(525, 20);
      this.buttonEditLogFilePath.TabIndex = 2;
      this.buttonEditLogFilePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditLogFilePath_ButtonClick);
      this.buttonEditLogFilePath.EditValueChanged += new System.EventHandler(this.edit_EditValueChanged);
      // 
      // labelControlLogfilePfad
      // 
      this.labelControlLogfilePfad.Location = new System.Drawing.Point(6, 23);
      this.labelControlLogfilePfad.Name = "labelControlLogfilePfad";
      this.labelControlLogfilePfad.Size = new System.Drawing.Size(84, 13);
      this.labelControlLogfilePfad.TabIndex = 4;
      this.labelControlLogfilePfad.Text = "Pfad der Logfiles:";
      // 
      // groupBoxPfade
      // 
      this.groupBoxPfade.Controls.Add(this.textEditDbLogPath);
      this.groupBoxPfade.Controls.Add(this.labelControlDbPath);
      this.groupBoxPfade.Controls.Add(this.checkEditShowDashboard);
      this.groupBoxPfade.Controls.Add(this.buttonEditLogFilePath);
      this.groupBoxPfade.Controls.Add(this.labelControlLogfilePfad);
      this.groupBoxPfade.Location = new System.Drawing.Point(12, 48);
      this.groupBoxPfade.Name = "groupBoxPfade";
      this.groupBoxPfade.Size = new System.Drawing.Size(666, 103);
      this.groupBoxPfade.TabIndex = 2;
      this.groupBoxPfade.TabStop = false;
      this.groupBoxPfade.Text = "Allgemein";
      // 
      // textEditDbLogPath
      // 
      this.textEditDbLogPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textEditDbLogPath.Location = new System.Drawing.Point(135, 46);
      this.textEditDbLogPath.Name = "textEditDbLogPath";
      this.textEditDbLogPath.Properties.ReadOnly = true;
      this.textEditDbLogPath.Size = new System.Drawing.Size(525, 20);
      this.textEditDbLogPath.TabIndex = 10;
      // 
      // labelControlDbPath
      // 
      this.labelControlDbPath.Location = new System.Drawing.Point(6, 49);
      this.labelControlDbPath.Name = "labelControlDbPath";
      this.labelControlDbPath.Size = new System.Drawing.Size(119, 13);
      this.labelControlDbPath.TabIndex = 11;
      this.labelControlDbPath.Text = "Datenbankprotokollpfad:";
      // 
      // checkEditShowDashboard
      // 
      this.checkEditShowDashboard.Location = new System.Drawing.Point(6, 76);
      this.checkEditShowDashboard.Name = "checkEditShowDashboard";
      this.checkEditShowDashboard.Properties.Caption = "Dashboard beim Start anzeigen";
      this.checkEditShowDashboard.Size = new System.Drawing.Size(174, 20);
      this.checkEditShowDashboard.TabIndex = 8;
      this.checkEditShowDashboard.CheckedChanged += new System.EventHandler(this.checkEditDefault_CheckedChanged);
      // 
      // groupBoxMail
      // 
      this.groupBoxMail.Controls.Add(this.panelControlMail);
      this.groupBoxMail.Controls.Add(this.checkEditEnableMail);
      this.groupBoxMail.Location = new System.Drawing.Point(12, 157);
      this.groupBoxMail.Name = "groupBoxMail";
      this.groupBoxMail.Size = new System.Drawing.Size(666, 414);
      this.groupBoxMail.TabIndex = 7;
      this.groupBoxMail.TabStop = false;
      this.groupBoxMail.Text = "E-Mail-Versand";
      // 
      // panelControlMail
      // 
      this.panelControlMail.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControlMail.Controls.Add(this.label1);
      this.panelControlMail.Controls.Add(this.textEditMailAmazonConfigSet);
      this.panelControlMail.Controls.Add(this.checkEditMailAmazon);
      this.panelControlMail.Controls.Add(this.memoEditMailRecipients);
      this.panelControlMail.Controls.Add(this.checkEditMailForAllPlugins);
      this.panelControlMail.Controls.Add(this.simpleButtonMailTest);
      this.panelControlMail.Controls.Add(this.labelControl5);
      this.panelControlMail.Controls.Add(this.labelControlRecipients);
      this.panelControlMail.Controls.Add(this.textEditMailSender);
      this.panelControlMail.Controls.Add(this.labelControlServer);
      this.panelControlMail.Controls.Add(this.labelControl4);
      this.panelControlMail.Controls.Add(this.labelControlAccount);
      this.panelControlMail.Controls.Add(this.textEditMailPassword);
      this.panelControlMail.Controls.Add(this.labelControlPort);
      this.panelControlMail.Controls.Add(this.textEditMailLogin);
      this.panelControlMail.Controls.Add(this.labelControlPass);
      this.panelControlMail.Controls.Add(this.textEditMailPort);
      this.panelControlMail.Controls.Add(this.checkEditMailSecure);
      this.panelControlMail.Controls.Add(this.textEditMailserver);
      this.panelControlMail.Controls.Add(this.checkEditMailSsl);
      this.panelControlMail.Location = new System.Drawing.Point(16, 45);
      this.panelControlMail.Name = "panelControlMail";
      this.panelControlMail.Size = new System.Drawing.Size(644, 359);
      this.panelControlMail.TabIndex = 31;
      // 
      // label1
      // 
      this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(40)))), ((int)(((byte)(69)))));
      this.label1.Location = new System.Drawing.Point(132, 301);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(103, 19);
      this.label1.TabIndex = 31;
      this.label1.Text = "Konfigurationssatz:";
      // 
      // textEditMailAmazonConfigSet
      // 
      this.textEditMailAmazonConfigSet.Enabled = false;
      this.textEditMailAmazonConfigSet.Location = new System.Drawing.Point(241, 298);
      this.textEditMailAmazonConfigSet.Name = "textEditMailAmazonConfigSet";
      this.textEditMailAmazonConfigSet.Size = new System.Drawing.Size(391, 20);
      this.textEditMailAmazonConfigSet.TabIndex = 30;
      this.textEditMailAmazonConfigSet.EditValueChanged += new System.EventHandler(this.edit_EditValueChanged);
      this.textEditMailAmazonConfigSet.Validating += new System.ComponentModel.CancelEventHandler(this.textEditMailAmazonConfigSet_Validating);
      // 
      // checkEditMailAmazon
      // 
      this.checkEditMailAmazon.Location = new System.Drawing.Point(119, 278);
      this.checkEditMailAmazon.Name = "checkEditMailAmazon";
      this.checkEditMailAmazon.Properties.Caption = "Amazon SES-Konfiguration";
      this.checkEditMailAmazon.Size = new System.Drawing.Size(194, 20);
      this.checkEditMailAmazon.TabIndex = 29;
      this.checkEditMailAmazon.CheckedChanged += new System.EventHandler(this.checkEditMailAmazon_CheckedChanged);
      // 
      // memoEditMailRecipients
      // 
      this.memoEditMailRecipients.Location = new System.Drawing.Point(120, 30);
      this.memoEditMailRecipients.Name = "memoEditMailRecipients";
      this.memoEditMailRecipients.Size = new System.Drawing.Size(512, 62);
      this.memoEditMailRecipients.TabIndex = 4;
      this.memoEditMailRecipients.EditValueChanged += new System.EventHandler(this.edit_EditValueChanged);
      this.memoEditMailRecipients.Validating += new System.ComponentModel.CancelEventHandler(this.memoEditMailRecipients_Validating);
      // 
      // checkEditMailForAllPlugins
      // 
      this.checkEditMailForAllPlugins.Location = new System.Drawing.Point(9, 5);
      this.checkEditMailForAllPlugins.Name = "checkEditMailForAllPlugins";
      this.checkEditMailForAllPlugins.Properties.Caption = "In allen Plugins E-Mails versenden";
      this.checkEditMailForAllPlugins.Size = new System.Drawing.Size(193, 20);
      toolTipItem1.Text = "Ist der Haken gesetzt, werden in allen Plugins E- Mails versendet. Ist er nicht ge" +
    "setzt, kann der Versand über jedes einzelne Plugin gesteuert werden.";
      superToolTip1.Items.Add(toolTipItem1);
      this.checkEditMailForAllPlugins.SuperTip = superToolTip1;
      this.checkEditMailForAllPlugins.TabIndex = 28;
      this.checkEditMailForAllPlugins.CheckedChanged += new System.EventHandler(this.checkEditDefault_CheckedChanged);
      // 
      // simpleButtonMailTest
      // 
      this.simpleButtonMailTest.Location = new System.Drawing.Point(526, 330);
      this.simpleButtonMailTest.Name = "simpleButtonMailTest";
      this.simpleButtonMailTest.Size = new System.Drawing.Size(106, 23);
      this.simpleButtonMailTest.TabIndex = 27;
      this.simpleButtonMailTest.Text = "Test-E-Mail senden";
      this.simpleButtonMailTest.Click += new System.EventHandler(this.simpleButtonMailTest_Click);
      // 
      // labelControl5
      // 
      this.labelControl5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(40)))), ((int)(((byte)(69)))));
      this.labelControl5.Location = new System.Drawing.Point(6, 101);
      this.labelControl5.Name = "labelControl5";
      this.labelControl5.Size = new System.Drawing.Size(102, 17);
      this.labelControl5.TabIndex = 18;
      this.labelControl5.Text = "Absender:";
      // 
      // labelControlRecipients
      // 
      this.labelControlRecipients.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(40)))), ((int)(((byte)(69)))));
      this.labelControlRecipients.Location = new System.Drawing.Point(6, 33);
      this.labelControlRecipients.Name = "labelControlRecipients";
      this.labelControlRecipients.Size = new System.Drawing.Size(118, 19);
      this.labelControlRecipients.TabIndex = 15;
      this.labelControlRecipients.Text = "Empfänger-Adressen:";
      // 
      // textEditMailSender
      // 
      this.textEditMailSender.Location = new System.Drawing.Point(120, 98);
      this.textEditMailSender.Name = "textEditMailSender";
      this.textEditMailSender.Properties.Mask.EditMask = "[a-z0-9._%+-]+@[a-z0-9.-]+\\.[a-z]{2,4}";
      this.textEditMailSender.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
      this.textEditMailSender.Size = new System.Drawing.Size(512, 20);
      this.textEditMailSender.TabIndex = 5;
      this.textEditMailSender.EditValueChanged += new System.EventHandler(this.edit_EditValueChanged);
      this.textEditMailSender.Validating += new System.ComponentModel.CancelEventHandler(this.textEditMailSender_Validating);
      // 
      // labelControlServer
      // 
      this.labelControlServer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(40)))), ((int)(((byte)(69)))));
      this.labelControlServer.Location = new System.Drawing.Point(6, 127);
      this.labelControlServer.Name = "labelControlServer";
      this.labelControlServer.Size = new System.Drawing.Size(82, 17);
      this.labelControlServer.TabIndex = 20;
      this.labelControlServer.Text = "SMTP Server:";
      // 
      // labelControl4
      // 
      this.labelControl4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(40)))), ((int)(((byte)(69)))));
      this.labelControl4.Location = new System.Drawing.Point(6, 52);
      this.labelControl4.Name = "labelControl4";
      this.labelControl4.Size = new System.Drawing.Size(108, 43);
      this.labelControl4.TabIndex = 16;
      this.labelControl4.Text = "(getrennt durch Semikolon)";
      // 
      // labelControlAccount
      // 
      this.labelControlAccount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(40)))), ((int)(((byte)(69)))));
      this.labelControlAccount.Location = new System.Drawing.Point(6, 179);
      this.labelControlAccount.Name = "labelControlAccount";
      this.labelControlAccount.Size = new System.Drawing.Size(105, 17);
      this.labelControlAccount.TabIndex = 24;
      this.labelControlAccount.Text = "Benutzername:";
      // 
      // textEditMailPassword
      // 
      this.textEditMailPassword.Location = new System.Drawing.Point(120, 202);
      this.textEditMailPassword.Name = "textEditMailPassword";
      this.textEditMailPassword.Properties.PasswordChar = '*';
      this.textEditMailPassword.Size = new System.Drawing.Size(512, 20);
      this.textEditMailPassword.TabIndex = 9;
      this.textEditMailPassword.EditValueChanged += new System.EventHandler(this.edit_EditValueChanged);
      // 
      // labelControlPort
      // 
      this.labelControlPort.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(40)))), ((int)(((byte)(69)))));
      this.labelControlPort.Location = new System.Drawing.Point(8, 153);
      this.labelControlPort.Name = "labelControlPort";
      this.labelControlPort.Size = new System.Drawing.Size(38, 17);
      this.labelControlPort.TabIndex = 22;
      this.labelControlPort.Text = "Port:";
      // 
      // textEditMailLogin
      // 
      this.textEditMailLogin.Location = new System.Drawing.Point(120, 176);
      this.textEditMailLogin.Name = "textEditMailLogin";
      this.textEditMailLogin.Size = new System.Drawing.Size(512, 20);
      this.textEditMailLogin.TabIndex = 8;
      this.textEditMailLogin.EditValueChanged += new System.EventHandler(this.edit_EditValueChanged);
      // 
      // labelControlPass
      // 
      this.labelControlPass.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(40)))), ((int)(((byte)(69)))));
      this.labelControlPass.Location = new System.Drawing.Point(6, 205);
      this.labelControlPass.Name = "labelControlPass";
      this.labelControlPass.Size = new System.Drawing.Size(62, 17);
      this.labelControlPass.TabIndex = 26;
      this.labelControlPass.Text = "Passwort:";
      // 
      // textEditMailPort
      // 
      this.textEditMailPort.Location = new System.Drawing.Point(120, 150);
      this.textEditMailPort.Name = "textEditMailPort";
      this.textEditMailPort.Properties.Mask.EditMask = "d";
      this.textEditMailPort.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
      this.textEditMailPort.Size = new System.Drawing.Size(512, 20);
      this.textEditMailPort.TabIndex = 7;
      this.textEditMailPort.EditValueChanged += new System.EventHandler(this.edit_EditValueChanged);
      this.textEditMailPort.Validating += new System.ComponentModel.CancelEventHandler(this.textEditMailPort_Validating);
      // 
      // checkEditMailSecure
      // 
      this.checkEditMailSecure.Location = new System.Drawing.Point(118, 228);
      this.checkEditMailSecure.Name = "checkEditMailSecure";
      this.checkEditMailSecure.Properties.Caption = "Sichere Passwort Authentifizierung";
      this.checkEditMailSecure.Size = new System.Drawing.Size(194, 20);
      this.checkEditMailSecure.TabIndex = 10;
      this.checkEditMailSecure.CheckedChanged += new System.EventHandler(this.checkEditDefault_CheckedChanged);
      // 
      // textEditMailserver
      // 
      this.textEditMailserver.Location = new System.Drawing.Point(120, 124);
      this.textEditMailserver.Name = "textEditMailserver";
      this.textEditMailserver.Size = new System.Drawing.Size(512, 20);
      this.textEditMailserver.TabIndex = 6;
      this.textEditMailserver.EditValueChanged += new System.EventHandler(this.edit_EditValueChanged);
      this.textEditMailserver.Validating += new System.ComponentModel.CancelEventHandler(this.textEditMailserver_Validating);
      // 
      // checkEditMailSsl
      // 
      this.checkEditMailSsl.Location = new System.Drawing.Point(118, 252);
      this.checkEditMailSsl.Name = "checkEditMailSsl";
      this.checkEditMailSsl.Properties.Caption = "Verschlüsselte Verbindung (TLS)";
      this.checkEditMailSsl.Size = new System.Drawing.Size(194, 20);
      this.checkEditMailSsl.TabIndex = 11;
      this.checkEditMailSsl.CheckedChanged += new System.EventHandler(this.checkEditMailSsl_CheckedChanged);
      // 
      // checkEditEnableMail
      // 
      this.checkEditEnableMail.Location = new System.Drawing.Point(6, 20);
      this.checkEditEnableMail.Name = "checkEditEnableMail";
      this.checkEditEnableMail.Properties.Caption = "Aktivieren";
      this.checkEditEnableMail.Size = new System.Drawing.Size(75, 20);
      toolTipItem2.Text = "Steuert die Möglichkeit des Mailversands im gesamten Programm. Ist dieser Wert ni" +
    "cht gesetzt, können keine E-Mails versendet werden.";
      superToolTip2.Items.Add(toolTipItem2);
      this.checkEditEnableMail.SuperTip = superToolTip2;
      this.checkEditEnableMail.TabIndex = 3;
      this.checkEditEnableMail.CheckedChanged += new System.EventHandler(this.checkEditEnableMail_CheckedChanged);
      // 
      // gridControlServer
      // 
      this.gridControlServer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.gridControlServer.DataMember = "ServerInfos";
      this.gridControlServer.DataSource = this.ConfigBindingSource;
      this.gridControlServer.Location = new System.Drawing.Point(3, 14);
      this.gridControlServer.MainView = this.gridViewServerAuswahl;
      this.gridControlServer.Name = "gridControlServer";
      this.gridControlServer.Size = new System.Drawing.Size(660, 148);
      this.gridControlServer.TabIndex = 13;
      this.gridControlServer.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewServerAuswahl});
      // 
      // gridViewServerAuswahl
      // 
      this.gridViewServerAuswahl.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(251)))));
      this.gridViewServerAuswahl.Appearance.EvenRow.Options.UseBackColor = true;
      this.gridViewServerAuswahl.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
      this.gridViewServerAuswahl.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
      this.gridViewServerAuswahl.Appearance.FocusedRow.Options.UseBackColor = true;
      this.gridViewServerAuswahl.Appearance.FocusedRow.Options.UseForeColor = true;
      this.gridViewServerAuswahl.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCustomName,
            this.colAddress,
            this.colServerName1});
      this.gridViewServerAuswahl.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
      this.gridViewServerAuswahl.GridControl = this.gridControlServer;
      this.gridViewServerAuswahl.Name = "gridViewServerAuswahl";
      this.gridViewServerAuswahl.OptionsBehavior.Editable = false;
      this.gridViewServerAuswahl.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gridViewServerAuswahl.OptionsView.EnableAppearanceEvenRow = true;
      this.gridViewServerAuswahl.OptionsView.ShowGroupPanel = false;
      this.gridViewServerAuswahl.OptionsView.ShowIndicator = false;
      // 
      // colCustomName
      // 
      this.colCustomName.Caption = "Name";
      this.colCustomName.FieldName = "CustomName";
      this.colCustomName.Name = "colCustomName";
      this.colCustomName.Visible = true;
      this.colCustomName.VisibleIndex = 0;
      // 
      // colAddress
      // 
      this.colAddress.Caption = "Adresse";
      this.colAddress.FieldName = "Address";
      this.colAddress.Name = "colAddress";
      this.colAddress.OptionsColumn.AllowEdit = false;
      this.colAddress.Visible = true;
      this.colAddress.VisibleIndex = 2;
      // 
      // colServerName1
      // 
      this.colServerName1.Caption = "Bezeichnung";
      this.colServerName1.FieldName = "Name";
      this.colServerName1.Name = "colServerName1";
      this.colServerName1.Visible = true;
      this.colServerName1.VisibleIndex = 1;
      // 
      // serverInfoBindingSource
      // 
      this.serverInfoBindingSource.DataSource = typeof(Dorrinex.EnterpriseManager.Foundation.Plugin.ServerInfo);
      // 
      // groupBoxServer
      // 
      this.groupBoxServer.Controls.Add(this.gridControlServer);
      this.groupBoxServer.Location = new System.Drawing.Point(12, 751);
      this.groupBoxServer.Name = "groupBoxServer";
      this.groupBoxServer.Size = new System.Drawing.Size(666, 168);
      this.groupBoxServer.TabIndex = 4;
      this.groupBoxServer.TabStop = false;
      this.groupBoxServer.Text = "Server";
      // 
      // GlobalConfigEigenschaften
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(692, 928);
      this.Controls.Add(this.simpleButtonSave);
      this.Controls.Add(this.groupBoxServer);
      this.Controls.Add(this.groupBoxMail);
      this.Controls.Add(this.groupBoxDatenbanken);
      this.Controls.Add(this.groupBoxPfade);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "GlobalConfigEigenschaften";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Globale Eigenschaften";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GlobalConfigEigenschaften_FormClosing);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GlobalConfigEigenschaften_KeyDown);
      this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.GlobalConfigEigenschaften_KeyUp);
      ((System.ComponentModel.ISupportInitialize)(this.ConfigBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridViewDatenbanken)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridControlDatenbanken)).EndInit();
      this.groupBoxDatenbanken.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.buttonEditLogFilePath.Properties)).EndInit();
      this.groupBoxPfade.ResumeLayout(false);
      this.groupBoxPfade.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textEditDbLogPath.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditShowDashboard.Properties)).EndInit();
      this.groupBoxMail.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.panelControlMail)).EndInit();
      this.panelControlMail.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.textEditMailAmazonConfigSet.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditMailAmazon.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.memoEditMailRecipients.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditMailForAllPlugins.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMailSender.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMailPassword.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMailLogin.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMailPort.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditMailSecure.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditMailserver.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditMailSsl.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditEnableMail.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridControlServer)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridViewServerAuswahl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.serverInfoBindingSource)).EndInit();
      this.groupBoxServer.ResumeLayout(false);
      this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource ConfigBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colAccessPfad;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDatenbanken;
        private DevExpress.XtraGrid.Columns.GridColumn colDbName;
        private DevExpress.XtraGrid.Columns.GridColumn colServerName;
        private DevExpress.XtraGrid.Columns.GridColumn colServerPfad;
        private DevExpress.XtraGrid.Columns.GridColumn colDatenPfad;
        private DevExpress.XtraGrid.GridControl gridControlDatenbanken;
        private System.Windows.Forms.GroupBox groupBoxDatenbanken;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSave;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.ButtonEdit buttonEditLogFilePath;
        private DevExpress.XtraEditors.LabelControl labelControlLogfilePfad;
        private System.Windows.Forms.GroupBox groupBoxPfade;
        private System.Windows.Forms.GroupBox groupBoxMail;
        private DevExpress.XtraGrid.GridControl gridControlServer;
        private System.Windows.Forms.BindingSource serverInfoBindingSource;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewServerAuswahl;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress;
        private System.Windows.Forms.GroupBox groupBoxServer;
        private System.Windows.Forms.Label labelControl5;
        private DevExpress.XtraEditors.TextEdit textEditMailSender;
        private System.Windows.Forms.Label labelControl4;
        private DevExpress.XtraEditors.TextEdit textEditMailPassword;
        private DevExpress.XtraEditors.TextEdit textEditMailLogin;
        private DevExpress.XtraEditors.TextEdit textEditMailPort;
        private DevExpress.XtraEditors.TextEdit textEditMailserver;
        private DevExpress.XtraEditors.MemoEdit memoEditMailRecipients;
        private System.Windows.Forms.Label labelControlRecipients;
        private DevExpress.XtraEditors.CheckEdit checkEditMailSsl;
        private DevExpress.XtraEditors.CheckEdit checkEditMailSecure;
        private System.Windows.Forms.Label labelControlPass;
        private System.Windows.Forms.Label labelControlPort;
        private System.Windows.Forms.Label labelControlAccount;
        private System.Windows.Forms.Label labelControlServer;
        private DevExpress.XtraEditors.CheckEdit checkEditEnableMail;
        private DevExpress.XtraEditors.SimpleButton simpleButtonMailTest;
        private DevExpress.XtraGrid.Columns.GridColumn colCustomName;
        private DevExpress.XtraGrid.Columns.GridColumn colServerName1;
        private DevExpress.XtraGrid.Columns.GridColumn colCustomName1;
        private DevExpress.XtraEditors.CheckEdit checkEditShowDashboard;
        private DevExpress.XtraEditors.TextEdit textEditDbLogPath;
        private DevExpress.XtraEditors.LabelControl labelControlDbPath;
        private DevExpress.XtraEditors.CheckEdit checkEditMailForAllPlugins;
        private DevExpress.XtraEditors.PanelControl panelControlMail;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit textEditMailAmazonConfigSet;
        private DevExpress.XtraEditors.CheckEdit checkEditMailAmazon;
    }
}
