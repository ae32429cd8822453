/*
 * Lets the user load the auto-installation files of a source installation, edit them and write
 * them to a target folder. LoadSettings builds an InstallationSettings from the source folder and
 * the chosen mode, then fills the controls from it. Save copies the controls back into that same
 * object and has each of its three parts write itself, collecting their error texts. Settings is
 * replaced only by a load, and the constructor performs the first one.
 */
using System;
using System.IO;
using System.Linq;
using DevExpress.XtraEditors;
using Application = Dorrinex.EnterpriseManager.Foundation.Framework.Application;

namespace Dorrinex.EnterpriseManager.Plugins.AutoInstallation
{
    /// <summary>
    /// Liest setup.cfg, addeploy.ini und isetup.ini einer Quellinstallation und schreibt sie für
    /// das gewählte Ziel.
    /// </summary>
    public partial class MainUserControl : XtraUserControl
    {
        /// <summary>
        /// Die vom Benutzer gewählte Installationsart.
        /// </summary>
        public static PluginUserControl.InstallationMode GuiMode { get; set; }

        public InstallationSettings Settings { get; private set; }

        public MainUserControl()
        {
            InitializeComponent();
            // GuiMode is static, so a new control opens in the mode last chosen in any instance.
            // The cast assumes the enum values match the item positions (0 Stationär, 1 Mobil).
            comboBoxEditMode.SelectedIndex = (int)GuiMode;
            textEditSource.Text = Application.Instance.CurrentConfiguration.InstallationPfad;
            // The source path must be set before this first load, because the load reads it. The
            // handler is attached only afterwards, so setting SelectedIndex above triggers no
            // extra load.
            LoadSettings();
            comboBoxEditMode.Properties.SelectedIndexChanged += (s, e) => LoadSettings();
        }

        /// <summary>
        /// Liest die drei Dateien der Quellinstallation in der gewählten Installationsart ein.
        /// </summary>
        public void LoadSettings()
        {
            GuiMode = (PluginUserControl.InstallationMode)comboBoxEditMode.SelectedIndex;
            string dir = textEditSource.Text;
            // addeploy.ini is read from the config subfolder of the source, and the other files
            // from the source folder itself. Every control below is overwritten, so unsaved edits
            // are lost on reload.
            Settings = new InstallationSettings(dir, new AdDeployIniData(Path.Combine(dir, "config"), GuiMode), new LicenceInfo(), new SetupCfgData(dir, GuiMode), new ISetupIniData(dir));

            textEditSchedulerName.Text = Settings.SetupCfg.SchedulerName;
            textEditSchedulerPort.Text = Settings.SetupCfg.SchedulerPort;
            textEditWikiHost.Text = Settings.SetupCfg.WikiHost;
            textEditWikiPort.Text = Settings.SetupCfg.WikiPort;
            textEditSdnHost.Text = Settings.SetupCfg.SdnHost;
            textEditSdnPort.Text = Settings.SetupCfg.SdnPort;
            checkEditInstallLocal.Checked = Settings.SetupCfg.InstallLocal;
            textEditDeploymentFolder.Text = Settings.Addeploy.DeploymentFolder;
            textEditMasterFolder.Text = Settings.Addeploy.MasterFolder;
            checkEditDeploymentActivated.Checked = Settings.Addeploy.DeploymentActivated;
            checkEditRemoteUpdates.Checked = Settings.Addeploy.RemoteUpdates;
            textEditDownloadDir.Text = Settings.ISetup.UpdateServerDownloadDir;
            checkEditInstallAuto.Checked = Settings.ISetup.InstallAuto;
            labelControlErgebnis.Text = "";
        }

        /// <summary>
        /// Schreibt die Werte in den Zielordner und zeigt die Fehlertexte; gibt den angezeigten Text zurück.
        /// </summary>
        public string Save()
        {
            string target = textEditTarget.Text;
            if (string.IsNullOrWhiteSpace(target))
            {
                // A blank target stops here: nothing is copied or written, and the message is both
                // shown and returned.
                return labelControlErgebnis.Text = "Bitte einen Zielordner angeben.";
            }
            Settings.SetupCfg.SchedulerName = textEditSchedulerName.Text;
            Settings.SetupCfg.SchedulerPort = textEditSchedulerPort.Text;
            Settings.SetupCfg.WikiHost = textEditWikiHost.Text;
            Settings.SetupCfg.WikiPort = textEditWikiPort.Text;
            Settings.SetupCfg.SdnHost = textEditSdnHost.Text;
            Settings.SetupCfg.SdnPort = textEditSdnPort.Text;
            Settings.SetupCfg.InstallLocal = checkEditInstallLocal.Checked;
            Settings.Addeploy.DeploymentFolder = textEditDeploymentFolder.Text;
            Settings.Addeploy.MasterFolder = textEditMasterFolder.Text;
            Settings.Addeploy.DeploymentActivated = checkEditDeploymentActivated.Checked;
            Settings.Addeploy.RemoteUpdates = checkEditRemoteUpdates.Checked;
            Settings.ISetup.UpdateServerDownloadDir = textEditDownloadDir.Text;
            Settings.ISetup.InstallAuto = checkEditInstallAuto.Checked;

            // All three writes run even if an earlier one fails, and an empty or null result
            // counts as success. For example, if setup.cfg and isetup.ini both fail, the label
            // shows their two messages on separate lines.
            var errors = new[]
            {
                Settings.Addeploy.SaveFile(Path.Combine(target, "config"), Settings.InstallDir),
                Settings.SetupCfg.SaveFile(target),
                Settings.ISetup.SaveFile(target)
            }.Where(e => !string.IsNullOrEmpty(e)).ToArray();
            return labelControlErgebnis.Text = errors.Length == 0 ? "Die Einstellungen wurden gespeichert." : string.Join(Environment.NewLine, errors);
        }

        private void simpleButtonEinlesen_Click(object sender, EventArgs e)
        {
            // Reloads from the current source text; until this runs, Save still uses the settings
            // of the previously loaded source.
            LoadSettings();
        }

        private void simpleButtonSpeichern_Click(object sender, EventArgs e)
        {
            // The returned text is already on the label, so it is discarded here.
            Save();
        }
    }
}
