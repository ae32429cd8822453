namespace Dorrinex.EnterpriseManager.Plugins.AutoInstallation
{
    partial class MainUserControl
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
            this.comboBoxEditMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupControlSetupCfg = new DevExpress.XtraEditors.GroupControl();
            this.groupControlAddeploy = new DevExpress.XtraEditors.GroupControl();
            this.groupControlISetup = new DevExpress.XtraEditors.GroupControl();
            this.labelControlMode = new DevExpress.XtraEditors.LabelControl();
            this.labelControlSource = new DevExpress.XtraEditors.LabelControl();
            this.labelControlTarget = new DevExpress.XtraEditors.LabelControl();
            this.labelControlSchedulerName = new DevExpress.XtraEditors.LabelControl();
            this.labelControlSchedulerPort = new DevExpress.XtraEditors.LabelControl();
            this.labelControlWikiHost = new DevExpress.XtraEditors.LabelControl();
            this.labelControlWikiPort = new DevExpress.XtraEditors.LabelControl();
            this.labelControlSdnHost = new DevExpress.XtraEditors.LabelControl();
            this.labelControlSdnPort = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDeploymentFolder = new DevExpress.XtraEditors.LabelControl();
            this.labelControlMasterFolder = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDownloadDir = new DevExpress.XtraEditors.LabelControl();
            this.textEditSource = new DevExpress.XtraEditors.TextEdit();
            this.textEditTarget = new DevExpress.XtraEditors.TextEdit();
            this.textEditSchedulerName = new DevExpress.XtraEditors.TextEdit();
            this.textEditSchedulerPort = new DevExpress.XtraEditors.TextEdit();
            this.textEditWikiHost = new DevExpress.XtraEditors.TextEdit();
            this.textEditWikiPort = new DevExpress.XtraEditors.TextEdit();
            this.textEditSdnHost = new DevExpress.XtraEditors.TextEdit();
            this.textEditSdnPort = new DevExpress.XtraEditors.TextEdit();
            this.textEditDeploymentFolder = new DevExpress.XtraEditors.TextEdit();
            this.textEditMasterFolder = new DevExpress.XtraEditors.TextEdit();
            this.textEditDownloadDir = new DevExpress.XtraEditors.TextEdit();
            this.checkEditInstallLocal = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDeploymentActivated = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditRemoteUpdates = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditInstallAuto = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonEinlesen = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSpeichern = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlErgebnis = new DevExpress.XtraEditors.LabelControl();
            this.groupControlSetupCfg.SuspendLayout();
            this.groupControlAddeploy.SuspendLayout();
            this.groupControlISetup.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxEditMode
            // 
            this.comboBoxEditMode.Location = new System.Drawing.Point(150, 12);
            this.comboBoxEditMode.Name = "comboBoxEditMode";
            this.comboBoxEditMode.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEditMode.TabIndex = 0;
            this.comboBoxEditMode.Properties.Items.AddRange(new object[] {
            "Stationär",
            "Mobil"});
            this.comboBoxEditMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // textEditSource
            // 
            this.textEditSource.Location = new System.Drawing.Point(150, 38);
            this.textEditSource.Name = "textEditSource";
            this.textEditSource.Size = new System.Drawing.Size(400, 20);
            this.textEditSource.TabIndex = 1;
            // 
            // textEditTarget
            // 
            this.textEditTarget.Location = new System.Drawing.Point(150, 64);
            this.textEditTarget.Name = "textEditTarget";
            this.textEditTarget.Size = new System.Drawing.Size(400, 20);
            this.textEditTarget.TabIndex = 2;
            // 
            // groupControlSetupCfg
            // 
            this.groupControlSetupCfg.Controls.Add(this.labelControlSchedulerName);
            this.groupControlSetupCfg.Controls.Add(this.labelControlSchedulerPort);
            this.groupControlSetupCfg.Controls.Add(this.labelControlWikiHost);
            this.groupControlSetupCfg.Controls.Add(this.labelControlWikiPort);
            this.groupControlSetupCfg.Controls.Add(this.labelControlSdnHost);
            this.groupControlSetupCfg.Controls.Add(this.labelControlSdnPort);
            this.groupControlSetupCfg.Controls.Add(this.textEditSchedulerName);
            this.groupControlSetupCfg.Controls.Add(this.textEditSchedulerPort);
            this.groupControlSetupCfg.Controls.Add(this.textEditWikiHost);
            this.groupControlSetupCfg.Controls.Add(this.textEditWikiPort);
            this.groupControlSetupCfg.Controls.Add(this.textEditSdnHost);
            this.groupControlSetupCfg.Controls.Add(this.textEditSdnPort);
            this.groupControlSetupCfg.Controls.Add(this.checkEditInstallLocal);
            this.groupControlSetupCfg.Location = new System.Drawing.Point(12, 95);
            this.groupControlSetupCfg.Name = "groupControlSetupCfg";
            this.groupControlSetupCfg.Size = new System.Drawing.Size(634, 135);
            this.groupControlSetupCfg.TabIndex = 3;
            this.groupControlSetupCfg.Text = "setup.cfg";
            // 
            // groupControlAddeploy
            // 
            this.groupControlAddeploy.Controls.Add(this.labelControlDeploymentFolder);
            this.groupControlAddeploy.Controls.Add(this.labelControlMasterFolder);
            this.groupControlAddeploy.Controls.Add(this.textEditDeploymentFolder);
            this.groupControlAddeploy.Controls.Add(this.textEditMasterFolder);
            this.groupControlAddeploy.Controls.Add(this.checkEditDeploymentActivated);
            this.groupControlAddeploy.Controls.Add(this.checkEditRemoteUpdates);
            this.groupControlAddeploy.Location = new System.Drawing.Point(12, 238);
            this.groupControlAddeploy.Name = "groupControlAddeploy";
            this.groupControlAddeploy.Size = new System.Drawing.Size(634, 85);
            this.groupControlAddeploy.TabIndex = 4;
            this.groupControlAddeploy.Text = "addeploy.ini";
            // 
            // groupControlISetup
            // 
            this.groupControlISetup.Controls.Add(this.labelControlDownloadDir);
            this.groupControlISetup.Controls.Add(this.textEditDownloadDir);
            this.groupControlISetup.Controls.Add(this.checkEditInstallAuto);
            this.groupControlISetup.Location = new System.Drawing.Point(12, 331);
            this.groupControlISetup.Name = "groupControlISetup";
            this.groupControlISetup.Size = new System.Drawing.Size(634, 55);
            this.groupControlISetup.TabIndex = 5;
            this.groupControlISetup.Text = "isetup.ini";
            // 
            // labelControlMode
            // 
            this.labelControlMode.Location = new System.Drawing.Point(12, 15);
            this.labelControlMode.Name = "labelControlMode";
            this.labelControlMode.TabIndex = 6;
            this.labelControlMode.Text = "Installationsart";
            // 
            // labelControlSource
            // 
            this.labelControlSource.Location = new System.Drawing.Point(12, 41);
            this.labelControlSource.Name = "labelControlSource";
            this.labelControlSource.TabIndex = 7;
            this.labelControlSource.Text = "Quellinstallation";
            // 
            // labelControlTarget
            // 
            this.labelControlTarget.Location = new System.Drawing.Point(12, 67);
            this.labelControlTarget.Name = "labelControlTarget";
            this.labelControlTarget.TabIndex = 8;
            this.labelControlTarget.Text = "Zielordner";
            // 
            // labelControlSchedulerName
            // 
            this.labelControlSchedulerName.Location = new System.Drawing.Point(5, 29);
            this.labelControlSchedulerName.Name = "labelControlSchedulerName";
            this.labelControlSchedulerName.TabIndex = 9;
            this.labelControlSchedulerName.Text = "Scheduler-Host";
            // 
            // labelControlSchedulerPort
            // 
            this.labelControlSchedulerPort.Location = new System.Drawing.Point(330, 29);
            this.labelControlSchedulerPort.Name = "labelControlSchedulerPort";
            this.labelControlSchedulerPort.TabIndex = 10;
            this.labelControlSchedulerPort.Text = "Scheduler-Port";
            // 
            // labelControlWikiHost
            // 
            this.labelControlWikiHost.Location = new System.Drawing.Point(5, 55);
            this.labelControlWikiHost.Name = "labelControlWikiHost";
            this.labelControlWikiHost.TabIndex = 11;
            this.labelControlWikiHost.Text = "Wiki-Host";
            // 
            // labelControlWikiPort
            // 
            this.labelControlWikiPort.Location = new System.Drawing.Point(330, 55);
            this.labelControlWikiPort.Name = "labelControlWikiPort";
            this.labelControlWikiPort.TabIndex = 12;
            this.labelControlWikiPort.Text = "Wiki-Port";
            // 
            // labelControlSdnHost
            // 
            this.labelControlSdnHost.Location = new System.Drawing.Point(5, 81);
            this.labelControlSdnHost.Name = "labelControlSdnHost";
            this.labelControlSdnHost.TabIndex = 13;
            this.labelControlSdnHost.Text = "SDN-Host";
            // 
            // labelControlSdnPort
            // 
            this.labelControlSdnPort.Location = new System.Drawing.Point(330, 81);
            this.labelControlSdnPort.Name = "labelControlSdnPort";
            this.labelControlSdnPort.TabIndex = 14;
            this.labelControlSdnPort.Text = "SDN-Port";
            // 
            // labelControlDeploymentFolder
            // 
            this.labelControlDeploymentFolder.Location = new System.Drawing.Point(5, 29);
            this.labelControlDeploymentFolder.Name = "labelControlDeploymentFolder";
            this.labelControlDeploymentFolder.TabIndex = 15;
            this.labelControlDeploymentFolder.Text = "Deployment-Ordner";
            // 
            // labelControlMasterFolder
            // 
            this.labelControlMasterFolder.Location = new System.Drawing.Point(330, 29);
            this.labelControlMasterFolder.Name = "labelControlMasterFolder";
            this.labelControlMasterFolder.TabIndex = 16;
            this.labelControlMasterFolder.Text = "Master-Ordner";
            // 
            // labelControlDownloadDir
            // 
            this.labelControlDownloadDir.Location = new System.Drawing.Point(5, 29);
            this.labelControlDownloadDir.Name = "labelControlDownloadDir";
            this.labelControlDownloadDir.TabIndex = 17;
            this.labelControlDownloadDir.Text = "Download-Ordner";
            // 
            // textEditSchedulerName
            // 
            this.textEditSchedulerName.Location = new System.Drawing.Point(120, 26);
            this.textEditSchedulerName.Name = "textEditSchedulerName";
            this.textEditSchedulerName.Properties.ReadOnly = true; // keine Speicherung schreibt den Wert
            this.textEditSchedulerName.Size = new System.Drawing.Size(200, 20);
            this.textEditSchedulerName.TabIndex = 18;
            // 
            // textEditSchedulerPort
            // 
            this.textEditSchedulerPort.Location = new System.Drawing.Point(420, 26);
            this.textEditSchedulerPort.Name = "textEditSchedulerPort";
            this.textEditSchedulerPort.Properties.ReadOnly = true; // keine Speicherung schreibt den Wert
            this.textEditSchedulerPort.Size = new System.Drawing.Size(200, 20);
            this.textEditSchedulerPort.TabIndex = 19;
            // 
            // textEditWikiHost
            // 
            this.textEditWikiHost.Location = new System.Drawing.Point(120, 52);
            this.textEditWikiHost.Name = "textEditWikiHost";
            this.textEditWikiHost.Size = new System.Drawing.Size(200, 20);
            this.textEditWikiHost.TabIndex = 20;
            // 
            // textEditWikiPort
            // 
            this.textEditWikiPort.Location = new System.Drawing.Point(420, 52);
            this.textEditWikiPort.Name = "textEditWikiPort";
            this.textEditWikiPort.Size = new System.Drawing.Size(200, 20);
            this.textEditWikiPort.TabIndex = 21;
            // 
            // textEditSdnHost
            // 
            this.textEditSdnHost.Location = new System.Drawing.Point(120, 78);
            this.textEditSdnHost.Name = "textEditSdnHost";
            this.textEditSdnHost.Size = new System.Drawing.Size(200, 20);
            this.textEditSdnHost.TabIndex = 22;
            // 
            // textEditSdnPort
            // 
            this.textEditSdnPort.Location = new System.Drawing.Point(420, 78);
            this.textEditSdnPort.Name = "textEditSdnPort";
            this.textEditSdnPort.Size = new System.Drawing.Size(200, 20);
            this.textEditSdnPort.TabIndex = 23;
            // 
            // textEditDeploymentFolder
            // 
            this.textEditDeploymentFolder.Location = new System.Drawing.Point(120, 26);
            this.textEditDeploymentFolder.Name = "textEditDeploymentFolder";
            this.textEditDeploymentFolder.Size = new System.Drawing.Size(200, 20);
            this.textEditDeploymentFolder.TabIndex = 24;
            // 
            // textEditMasterFolder
            // 
            this.textEditMasterFolder.Location = new System.Drawing.Point(420, 26);
            this.textEditMasterFolder.Name = "textEditMasterFolder";
            this.textEditMasterFolder.Size = new System.Drawing.Size(200, 20);
            this.textEditMasterFolder.TabIndex = 25;
            // 
            // textEditDownloadDir
            // 
            this.textEditDownloadDir.Location = new System.Drawing.Point(120, 26);
            this.textEditDownloadDir.Name = "textEditDownloadDir";
            this.textEditDownloadDir.Size = new System.Drawing.Size(200, 20);
            this.textEditDownloadDir.TabIndex = 26;
            // 
            // checkEditInstallLocal
            // 
            this.checkEditInstallLocal.Location = new System.Drawing.Point(118, 104);
            this.checkEditInstallLocal.Name = "checkEditInstallLocal";
            this.checkEditInstallLocal.Size = new System.Drawing.Size(200, 19);
            this.checkEditInstallLocal.TabIndex = 27;
            this.checkEditInstallLocal.Properties.Caption = "Lokaler Update-Server";
            // 
            // checkEditDeploymentActivated
            // 
            this.checkEditDeploymentActivated.Location = new System.Drawing.Point(118, 52);
            this.checkEditDeploymentActivated.Name = "checkEditDeploymentActivated";
            this.checkEditDeploymentActivated.Size = new System.Drawing.Size(200, 19);
            this.checkEditDeploymentActivated.TabIndex = 28;
            this.checkEditDeploymentActivated.Properties.Caption = "Deployment aktiviert";
            // 
            // checkEditRemoteUpdates
            // 
            this.checkEditRemoteUpdates.Location = new System.Drawing.Point(418, 52);
            this.checkEditRemoteUpdates.Name = "checkEditRemoteUpdates";
            this.checkEditRemoteUpdates.Size = new System.Drawing.Size(200, 19);
            this.checkEditRemoteUpdates.TabIndex = 29;
            this.checkEditRemoteUpdates.Properties.Caption = "Remote-Updates";
            this.checkEditRemoteUpdates.Properties.ReadOnly = true; // keine Speicherung schreibt den Wert
            // 
            // checkEditInstallAuto
            // 
            this.checkEditInstallAuto.Location = new System.Drawing.Point(418, 26);
            this.checkEditInstallAuto.Name = "checkEditInstallAuto";
            this.checkEditInstallAuto.Size = new System.Drawing.Size(200, 19);
            this.checkEditInstallAuto.TabIndex = 30;
            this.checkEditInstallAuto.Properties.Caption = "Automatisch installieren";
            // 
            // simpleButtonEinlesen
            // 
            this.simpleButtonEinlesen.Location = new System.Drawing.Point(556, 37);
            this.simpleButtonEinlesen.Name = "simpleButtonEinlesen";
            this.simpleButtonEinlesen.Size = new System.Drawing.Size(90, 23);
            this.simpleButtonEinlesen.TabIndex = 31;
            this.simpleButtonEinlesen.Text = "Einlesen";
            this.simpleButtonEinlesen.Click += new System.EventHandler(this.simpleButtonEinlesen_Click);
            // 
            // simpleButtonSpeichern
            // 
            this.simpleButtonSpeichern.Location = new System.Drawing.Point(556, 395);
            this.simpleButtonSpeichern.Name = "simpleButtonSpeichern";
            this.simpleButtonSpeichern.Size = new System.Drawing.Size(90, 23);
            this.simpleButtonSpeichern.TabIndex = 32;
            this.simpleButtonSpeichern.Text = "Speichern";
            this.simpleButtonSpeichern.Click += new System.EventHandler(this.simpleButtonSpeichern_Click);
            // 
            // labelControlErgebnis
            // 
            this.labelControlErgebnis.Location = new System.Drawing.Point(12, 426); // unter Speichern, auch mehrzeilig
            this.labelControlErgebnis.Name = "labelControlErgebnis";
            this.labelControlErgebnis.TabIndex = 33;
            this.labelControlErgebnis.AutoSize = true;
            // 
            // MainUserControl
            // 
            this.Controls.Add(this.comboBoxEditMode);
            this.Controls.Add(this.labelControlMode);
            this.Controls.Add(this.labelControlSource);
            this.Controls.Add(this.labelControlTarget);
            this.Controls.Add(this.textEditSource);
            this.Controls.Add(this.textEditTarget);
            this.Controls.Add(this.groupControlSetupCfg);
            this.Controls.Add(this.groupControlAddeploy);
            this.Controls.Add(this.groupControlISetup);
            this.Controls.Add(this.simpleButtonEinlesen);
            this.Controls.Add(this.simpleButtonSpeichern);
            this.Controls.Add(this.labelControlErgebnis);
            this.Name = "MainUserControl";
            this.Size = new System.Drawing.Size(660, 470);
            this.groupControlSetupCfg.ResumeLayout(false);
            this.groupControlAddeploy.ResumeLayout(false);
            this.groupControlISetup.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditMode;
        private DevExpress.XtraEditors.GroupControl groupControlSetupCfg;
        private DevExpress.XtraEditors.GroupControl groupControlAddeploy;
        private DevExpress.XtraEditors.GroupControl groupControlISetup;
        private DevExpress.XtraEditors.LabelControl labelControlMode;
        private DevExpress.XtraEditors.LabelControl labelControlSource;
        private DevExpress.XtraEditors.LabelControl labelControlTarget;
        private DevExpress.XtraEditors.LabelControl labelControlSchedulerName;
        private DevExpress.XtraEditors.LabelControl labelControlSchedulerPort;
        private DevExpress.XtraEditors.LabelControl labelControlWikiHost;
        private DevExpress.XtraEditors.LabelControl labelControlWikiPort;
        private DevExpress.XtraEditors.LabelControl labelControlSdnHost;
        private DevExpress.XtraEditors.LabelControl labelControlSdnPort;
        private DevExpress.XtraEditors.LabelControl labelControlDeploymentFolder;
        private DevExpress.XtraEditors.LabelControl labelControlMasterFolder;
        private DevExpress.XtraEditors.LabelControl labelControlDownloadDir;
        private DevExpress.XtraEditors.TextEdit textEditSource;
        private DevExpress.XtraEditors.TextEdit textEditTarget;
        private DevExpress.XtraEditors.TextEdit textEditSchedulerName;
        private DevExpress.XtraEditors.TextEdit textEditSchedulerPort;
        private DevExpress.XtraEditors.TextEdit textEditWikiHost;
        private DevExpress.XtraEditors.TextEdit textEditWikiPort;
        private DevExpress.XtraEditors.TextEdit textEditSdnHost;
        private DevExpress.XtraEditors.TextEdit textEditSdnPort;
        private DevExpress.XtraEditors.TextEdit textEditDeploymentFolder;
        private DevExpress.XtraEditors.TextEdit textEditMasterFolder;
        private DevExpress.XtraEditors.TextEdit textEditDownloadDir;
        private DevExpress.XtraEditors.CheckEdit checkEditInstallLocal;
        private DevExpress.XtraEditors.CheckEdit checkEditDeploymentActivated;
        private DevExpress.XtraEditors.CheckEdit checkEditRemoteUpdates;
        private DevExpress.XtraEditors.CheckEdit checkEditInstallAuto;
        private DevExpress.XtraEditors.SimpleButton simpleButtonEinlesen;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSpeichern;
        private DevExpress.XtraEditors.LabelControl labelControlErgebnis;
    }
}
