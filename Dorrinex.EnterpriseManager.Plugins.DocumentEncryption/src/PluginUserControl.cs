/*
 * Drives document encryption from a user control. BuildUp takes the shared EncryptionBO and
 * mirrors its categories into check boxes and a grid. Each of the three buttons starts one
 * BackgroundWorker run with an action, and the completion handler refreshes the grid and reports
 * errors. The BO is read on the worker thread while the UI shows it, so during a run SetBusy locks
 * the category choice and buttons, and CanClose refuses to close. BuildUp must come before any
 * run, because RunWorker does nothing while no BO is held; TearDown releases the BO again.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Dorrinex.EnterpriseManager.Plugins.DocumentEncryption
{
    /// <summary>
    /// Seite der Dokument-Verschlüsselung: die Kategorien von EncryptionBO mit Auswahl, Dateizahlen und geprüften
    /// Ordnern; Prüfen, Verschlüsseln und Entschlüsseln laufen auf einem BackgroundWorker, Fehler zeigt ErrorForm.
    /// </summary>
    public partial class PluginUserControl : XtraUserControl
    {
        private EncryptionBO _encryption;
        private readonly BackgroundWorker _worker;

        public PluginUserControl()
        {
            InitializeComponent();
            // Progress reporting must be switched on, because CheckFolders and ChangeEncryption
            // get this worker and report through it; BackgroundWorker throws on ReportProgress
            // otherwise. Cancellation is not enabled, so a started run always goes to its end.
            _worker = new BackgroundWorker { WorkerReportsProgress = true };
            _worker.DoWork += Worker_DoWork;
            _worker.ProgressChanged += Worker_ProgressChanged;
            _worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
        }

        /// <summary>
        /// Zeigt die Kategorien mit ihrer Auswahl; der Berichtsordner wird beim ersten Zugriff auf EncryptionBO gelesen.
        /// </summary>
        public void BuildUp()
        {
            _encryption = EncryptionBO.Instance;
            panelControlCategories.Controls.Clear();
            foreach (var category in _encryption.Categories)
            {
                var checkEdit = new CheckEdit { Text = category.Name, Checked = category.Checked, Dock = DockStyle.Top };
                // Each handler captures its own category and check box, so ticking a box writes
                // straight into that category object, which the worker later reads.
                checkEdit.CheckedChanged += (s, e) => category.Checked = checkEdit.Checked;
                panelControlCategories.Controls.Add(checkEdit);
            }
            // The grid shows the same category list as the check boxes; after a run it is
            // refreshed in Worker_RunWorkerCompleted.
            gridControlCategories.DataSource = _encryption.Categories;
        }

        /// <summary>
        /// Solange geprüft, ver- oder entschlüsselt wird, kann die Seite nicht geschlossen werden.
        /// </summary>
        public bool CanClose()
        {
            if (_worker.IsBusy)
            {
                labelControlInfo.Text = "Die Verschlüsselung läuft noch. Bitte warten.";
                return false;
            }
            return true;
        }

        public void TearDown()
        {
            if (_encryption != null)
            {
                _encryption.ReleaseInstance();
                _encryption = null;
            }
        }

        private void RunWorker(EncryptionBO.Action action, string info)
        {
            // Guards against a click before BuildUp or after TearDown, and against a second start
            // while a run is still going, which RunWorkerAsync would reject with an exception.
            if (_encryption == null || _worker.IsBusy)
                return;
            SetBusy(true);
            labelControlInfo.Text = info;
            progressBarControl.Position = 0;
            // The action travels as the worker argument and is read back from e.Argument on the
            // worker thread.
            _worker.RunWorkerAsync(action);
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker itself is handed to the BO so that it can report progress from inside its
            // loops.
            var worker = (BackgroundWorker)sender;
            switch ((EncryptionBO.Action)e.Argument)
            {
                case EncryptionBO.Action.Status:
                    _encryption.CheckFolders(worker);
                    break;
                case EncryptionBO.Action.Encrypt:
                case EncryptionBO.Action.Decrypt:
                    // Ver- und Entschlüsseln wirken auf die Ordner, die eine Prüfung gefunden hat: jeder Lauf prüft
                    // zuerst, die Fehler der Prüfung bleiben in der Liste.
                    _encryption.CheckFolders(worker);
                    // The copy is taken before the change runs and put back at index 0 afterwards,
                    // so check messages stand ahead of those from ChangeEncryption; for example, 2
                    // check errors and 1 change error appear in that order.
                    var checkErrors = _encryption.ErrMessages.ToList();
                    // Maps the page's action onto the folder action; Status never reaches this
                    // line.
                    _encryption.ChangeEncryption(worker, (EncryptionBO.Action)e.Argument == EncryptionBO.Action.Encrypt ? EncryptionFolder.Action.Encrypt : EncryptionFolder.Action.Decrypt);
                    _encryption.ErrMessages.InsertRange(0, checkErrors);
                    break;
            }
        }

        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarControl.Position = e.ProgressPercentage;
            // UserState is either the folder being worked on or the BO with its current category;
            // any other value leaves the label unchanged.
            if (e.UserState is EncryptionFolder folder)
                labelControlCurrentItem.Text = "Ordner: " + folder.Name;
            else if (e.UserState is EncryptionBO bo && bo.CurrentCategory != null)
                labelControlCurrentItem.Text = "Kategorie: " + bo.CurrentCategory.Name;
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Unlocked first, so the buttons work again even when the page has been torn down
            // meanwhile and the method returns early.
            SetBusy(false);
            if (_encryption == null)
                return;
            gridControlCategories.RefreshDataSource();
            // Opens the detail rows of every category row, so the results of the run are visible
            // without clicking.
            for (var i = 0; i < gridViewCategories.RowCount; i++)
                gridViewCategories.ExpandMasterRow(i);
            labelControlCurrentItem.Text = "";
            // An exception from the worker arrives in e.Error and wins over the collected
            // messages; otherwise the text depends on whether ErrMessages has entries.
            labelControlInfo.Text = e.Error != null ? "Unerwarteter Fehler: " + e.Error.Message
                : _encryption.ErrMessages.Any() ? "Abgeschlossen mit Fehlern." : "Abgeschlossen.";
            // The dialog opens only for collected messages, not for an unexpected exception, which
            // only shows in the label.
            if (e.Error == null && _encryption.ErrMessages.Any())
            {
                using (var errorForm = new ErrorForm(_encryption.ErrMessages.ToList()))
                {
                    errorForm.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Locks the category check boxes and all three buttons together; RunWorker's IsBusy check
        /// is a second guard behind this.
        /// </summary>
        private void SetBusy(bool busy)
        {
            panelControlCategories.Enabled = !busy;
            simpleButtonCheck.Enabled = simpleButtonEncrypt.Enabled = simpleButtonDecrypt.Enabled = !busy;
        }

        #region Ereignisse

        private void simpleButtonCheck_Click(object sender, System.EventArgs e)
        {
            RunWorker(EncryptionBO.Action.Status, "Die Ordner werden geprüft...");
        }

        private void simpleButtonEncrypt_Click(object sender, System.EventArgs e)
        {
            RunWorker(EncryptionBO.Action.Encrypt, "Die Dokumente werden verschlüsselt...");
        }

        private void simpleButtonDecrypt_Click(object sender, System.EventArgs e)
        {
            RunWorker(EncryptionBO.Action.Decrypt, "Die Dokumente werden entschlüsselt...");
        }

        #endregion
    }
}
