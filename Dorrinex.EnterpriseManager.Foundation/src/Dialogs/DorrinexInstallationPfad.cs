/*
 * Asks for a name, an installation folder and a log folder, and closes with OK only once all
 * checks pass. The OK handler checks the three fields first, then reaches a network folder through
 * the remote login if needed, then requires tomain.ini, then creates the log folder. Any failure
 * leaves the dialog open for another try. Callers read the results from Bezeichnung,
 * GetInstallationsPfad, GetLogPfad and UncCredentialAccess.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ConnectUNCWithCredentials;
using DevExpress.XtraEditors;
using Dorrinex.EnterpriseManager.Foundation.Framework;
using Dorrinex.EnterpriseManager.Foundation.UI;

namespace Dorrinex.EnterpriseManager.Host
{
    /// <summary>
    /// Angabe einer DORRINEX-Installation: Bezeichnung, Installationsordner (mit tomain.ini) und Protokollordner.
    /// Ein Netzwerkpfad, der ohne Anmeldung nicht erreichbar ist, geht über die Remote-Anmeldung.
    /// </summary>
    public class DorrinexInstallationPfad : XtraForm
    {
        private TextEdit textEditBezeichnung;
        private ButtonEdit buttonEditInstallationPfad;
        private ButtonEdit buttonEditLogPfad;
        private SimpleButton simpleButtonOk;
        private SimpleButton simpleButtonCancel;

        public string Bezeichnung { get { return textEditBezeichnung.Text.Trim(); } }

        /// <summary>Die Verbindung zum Installationsordner, wenn er eine Anmeldung brauchte, sonst null.</summary>
        public UNCAccessWithCredentials UncCredentialAccess { get; private set; }

        /// <param name="logFilePath">vorgeschlagener Protokollordner</param>
        public DorrinexInstallationPfad(string logFilePath)
        {
            InitializeComponent();
            buttonEditLogPfad.Text = logFilePath;
        }

        public string GetInstallationsPfad()
        {
            return buttonEditInstallationPfad.Text.Trim();
        }

        public string GetLogPfad()
        {
            return buttonEditLogPfad.Text.Trim();
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            string installationPfad = GetInstallationsPfad();
            string logPfad = GetLogPfad();
            // All three error texts are set before the single return, so every invalid field is
            // marked at once.
            if (Bezeichnung.Length == 0) textEditBezeichnung.ErrorText = "Bitte angeben.";
            if (installationPfad.Length == 0) buttonEditInstallationPfad.ErrorText = "Bitte angeben.";
            // The log path must be absolute: "C:\Logs" passes, "Logs" does not.
            if (!Path.IsPathRooted(logPfad)) buttonEditLogPfad.ErrorText = "Bitte absoluten Pfad eingeben.";
            if (Bezeichnung.Length == 0 || installationPfad.Length == 0 || !Path.IsPathRooted(logPfad)) return;

            // The login is asked for only when the path is not local and the folder cannot be
            // seen. A local path, or a share that is already reachable, skips it; since
            // GetUNCFromPath returns "", only paths starting with \\ or // count as not local.
            if (!AppTools.IsLocalPath(installationPfad) && !Directory.Exists(installationPfad))
            {
                var login = FoundationDialogStarter.ShowRemoteLoginDialog(installationPfad);
                if (login.DialogResult != DialogResult.OK) return;
                // OK can be pressed again after a later check fails, so a connection from an
                // earlier attempt is disposed before it is replaced.
                UncCredentialAccess?.Dispose();
                UncCredentialAccess = login.UncAccess;
            }
            // This check runs after the login so that a share needing credentials can be read.
            if (!File.Exists(Path.Combine(installationPfad, InstallationConfiguration.TomainIni)))
            {
                StandardMessageBox.Show(this, $"Unter \"{installationPfad}\" wurde keine DORRINEX-Installation (Datei \"{InstallationConfiguration.TomainIni}\") gefunden.", "Keine Installation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // An existing folder is accepted as it is; if creation fails, the message shows
                // the exception text and the dialog stays open.
                Directory.CreateDirectory(logPfad);
            }
            catch (Exception ex)
            {
                StandardMessageBox.Show(this, "Ordner konnte nicht angelegt werden." + Environment.NewLine + "\" " + ex.Message + "\"", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonEditPfad_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Both path fields share this handler; the sender decides which one is filled, and its
            // current text is the start folder.
            var edit = (ButtonEdit)sender;
            using (var dlg = new FolderBrowserDialog())
            {
                dlg.SelectedPath = edit.Text;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    edit.Text = dlg.SelectedPath;
                }
            }
        }

        private void InitializeComponent()
        {
            textEditBezeichnung = new TextEdit { Location = new System.Drawing.Point(130, 12), Size = new System.Drawing.Size(300, 20), TabIndex = 0 };
            buttonEditInstallationPfad = new ButtonEdit { Location = new System.Drawing.Point(130, 38), Size = new System.Drawing.Size(300, 20), TabIndex = 1 };
            buttonEditLogPfad = new ButtonEdit { Location = new System.Drawing.Point(130, 64), Size = new System.Drawing.Size(300, 20), TabIndex = 2 };
            foreach (var edit in new[] { buttonEditInstallationPfad, buttonEditLogPfad })
            {
                edit.Properties.Buttons.AddRange(new[] { new DevExpress.XtraEditors.Controls.EditorButton() });
                edit.ButtonClick += buttonEditPfad_ButtonClick;
            }
            simpleButtonOk = new SimpleButton { Location = new System.Drawing.Point(274, 96), Size = new System.Drawing.Size(75, 23), TabIndex = 3, Text = "OK" };
            simpleButtonOk.Click += simpleButtonOk_Click;
            simpleButtonCancel = new SimpleButton { Location = new System.Drawing.Point(355, 96), Size = new System.Drawing.Size(75, 23), TabIndex = 4, Text = "Abbrechen", DialogResult = DialogResult.Cancel };
            Controls.Add(new LabelControl { Location = new System.Drawing.Point(12, 15), Text = "Bezeichnung:" });
            Controls.Add(new LabelControl { Location = new System.Drawing.Point(12, 41), Text = "Installationspfad:" });
            Controls.Add(new LabelControl { Location = new System.Drawing.Point(12, 67), Text = "Protokollpfad:" });
            Controls.AddRange(new Control[] { textEditBezeichnung, buttonEditInstallationPfad, buttonEditLogPfad, simpleButtonOk, simpleButtonCancel });
            CancelButton = simpleButtonCancel;
            ClientSize = new System.Drawing.Size(442, 131);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "DORRINEX-Installation";
        }
    }
}
