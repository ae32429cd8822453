using Dorrinex.EnterpriseManager.Foundation.LogManager;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace Dorrinex.EnterpriseManager.Foundation.UI
{
    /// <summary>
    /// Dialog der Protokolle: zeigt die Protokolldateien eines Plugins und Typs, ohne Angabe die aller Plugins.
    /// </summary>
    public class LogfilesForm : XtraForm
    {
        /// <summary>
        /// true, wenn das Lesen eines Protokolls beginnt, false, wenn es endet.
        /// </summary>
        public class LogProgressArgs : EventArgs
        {
            public LogProgressArgs(bool startProgress)
            {
                this.StartProgress = startProgress;
            }

            public bool StartProgress { get; private set; }
        }

        public LogfilesForm(string logFolderName, LogfileContentType contentType)
        {
            this.Text = "Protokolle";
            this.Size = new System.Drawing.Size(900, 600);
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;

            // Ohne Plugin und Typ zeigt das Control die Protokolle aller Plugins.
            UserControlLogfiles logfilesControl = new UserControlLogfiles(this.LogProgressChanged, logFolderName ?? "", contentType);
            logfilesControl.Dock = DockStyle.Fill;
            this.Controls.Add(logfilesControl);
        }

        private void LogProgressChanged(object sender, LogProgressArgs e)
        {
            this.Cursor = e.StartProgress ? Cursors.WaitCursor : Cursors.Default;
        }
    }
}
