/*
 * Asks for the domain, user name and password for a network resource. The constructor turns a bare
 * machine name or IP address into \\name. Without doCheck, OK needs only a user name. With
 * doCheck, the OK handler also tries to connect and stays open if that fails. Callers read the
 * entries from the properties and, after a check, the open connection from UncAccess.
 */
using System;
using System.Windows.Forms;
using ConnectUNCWithCredentials;
using DevExpress.XtraEditors;
using Dorrinex.EnterpriseManager.Foundation.Framework;

namespace Dorrinex.EnterpriseManager.Host
{
    /// <summary>
    /// Anmeldung an einem Netzwerkpfad oder Rechner (Domäne, Benutzer, Kennwort). Mit doCheck wird die Anmeldung vor
    /// dem OK versucht; gelingt sie, hält UncAccess die Verbindung.
    /// </summary>
    public class RemoteLoginForm : XtraForm
    {
        private TextEdit textEditDomain;
        private TextEdit textEditUserName;
        private TextEdit textEditPassword;
        private SimpleButton simpleButtonOk;
        private SimpleButton simpleButtonCancel;

        private readonly bool _doCheck;

        public string Domain { get { return textEditDomain.Text.Trim(); } }
        public string UserName { get { return textEditUserName.Text.Trim(); } }
        /// <summary>
        /// Unlike Domain and UserName, the password is not trimmed, so leading or trailing spaces
        /// are kept.
        /// </summary>
        public string Password { get { return textEditPassword.Text; } }

        /// <summary>Die Netzwerkressource der Anmeldung: der Pfad, bei einem Rechnernamen oder einer IP-Adresse \\Rechner.</summary>
        public string UncRessource { get; private set; }

        /// <summary>Die bei der Prüfung aufgebaute Verbindung (nur mit doCheck).</summary>
        public UNCAccessWithCredentials UncAccess { get; private set; }

        public RemoteLoginForm(string pathOrIp, bool doCheck)
        {
            _doCheck = doCheck;
            // Any slash or backslash counts as a path: "srv01" becomes "\\srv01", while
            // "\\srv01\share" is kept as it is.
            UncRessource = pathOrIp.IndexOfAny(new[] { '\\', '/' }) >= 0 ? pathOrIp : @"\\" + pathOrIp;
            InitializeComponent();
            Text = "Anmeldung an " + UncRessource;
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            if (UserName.Length == 0)
            {
                textEditUserName.ErrorText = "Bitte angeben.";
                return;
            }
            if (_doCheck)
            {
                var access = new UNCAccessWithCredentials();
                if (!access.NetUseWithCredentials(UncRessource, UserName, Domain, Password))
                {
                    // On failure the access object is disposed and UncAccess is not set.
                    access.Dispose();
                    StandardMessageBox.Show(this, $"Die Anmeldung an \"{UncRessource}\" ist fehlgeschlagen.", "Anmeldung fehlgeschlagen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                UncAccess = access;
            }
            // Without doCheck no connection is tried and UncAccess stays null.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            textEditDomain = new TextEdit { Location = new System.Drawing.Point(110, 12), Size = new System.Drawing.Size(220, 20), TabIndex = 0 };
            textEditUserName = new TextEdit { Location = new System.Drawing.Point(110, 38), Size = new System.Drawing.Size(220, 20), TabIndex = 1 };
            textEditPassword = new TextEdit { Location = new System.Drawing.Point(110, 64), Size = new System.Drawing.Size(220, 20), TabIndex = 2 };
            textEditPassword.Properties.PasswordChar = '*';
            simpleButtonOk = new SimpleButton { Location = new System.Drawing.Point(174, 96), Size = new System.Drawing.Size(75, 23), TabIndex = 3, Text = "OK" };
            simpleButtonOk.Click += simpleButtonOk_Click;
            simpleButtonCancel = new SimpleButton { Location = new System.Drawing.Point(255, 96), Size = new System.Drawing.Size(75, 23), TabIndex = 4, Text = "Abbrechen", DialogResult = DialogResult.Cancel };
            Controls.Add(new LabelControl { Location = new System.Drawing.Point(12, 15), Text = "Domäne:" });
            Controls.Add(new LabelControl { Location = new System.Drawing.Point(12, 41), Text = "Benutzername:" });
            Controls.Add(new LabelControl { Location = new System.Drawing.Point(12, 67), Text = "Kennwort:" });
            Controls.AddRange(new Control[] { textEditDomain, textEditUserName, textEditPassword, simpleButtonOk, simpleButtonCancel });
            AcceptButton = simpleButtonOk;
            CancelButton = simpleButtonCancel;
            ClientSize = new System.Drawing.Size(342, 131);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
