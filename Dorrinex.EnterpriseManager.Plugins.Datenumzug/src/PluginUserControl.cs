/*
 * Lets the user choose a source and a target installation, a database and options, and then drives
 * a MigrationBO that validates and copies on one BackgroundWorker. BuildUp fills the controls from
 * settings and calls CreateMigration, which rebuilds the migration whenever source or target
 * changes; it saves the tree selection first, then starts an asynchronous load of the source tree.
 * TreeLoaded moves mandatory items under their own root and restores the saved paths. RunWorker
 * passes the current tree and database to the migration before each run, and completion shows the
 * errors, may ask for a source login and rerun, and enables Retry. TearDown writes the settings
 * and disposes the migration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Dorrinex.EnterpriseManager.Foundation.Plugin;
using Dorrinex.EnterpriseManager.Foundation.UI;
using Application = Dorrinex.EnterpriseManager.Foundation.Framework.Application;

namespace Dorrinex.EnterpriseManager.Plugins.Datenumzug
{
    /// <summary>
    /// Seite des Datenumzugs: Quell- und Zielinstallation, Datenbank, Optionen, Ordnerauswahl, Prüfen, Starten,
    /// Abbrechen und erneutes Kopieren nicht kopierter Dateien, mit Fortschritt und Fehlerliste. Die Arbeit macht
    /// MigrationBO auf einem BackgroundWorker.
    /// </summary>
    public partial class PluginUserControl : XtraUserControl
    {
        /// <summary>
        /// Names the job the worker runs. It is passed to DoWork and also kept in _runningAction so
        /// that the completion handler can tell a plain check from a copy run.
        /// </summary>
        private enum WorkerAction
        {
            Validate,
            Migrate,
            Retry
        }

        /// <summary>
        /// Passed by ref to MigrationBO.GetNewInstance, so the migration works on the same settings
        /// object that GetSetting, SetSetting and TearDown use.
        /// </summary>
        private PluginSettings _settings;
        private MigrationBO _migration;
        /// <summary>
        /// One worker serves all three actions, so its IsBusy flag blocks both closing the page and
        /// starting a second run.
        /// </summary>
        private readonly BackgroundWorker _copyWorker;
        private WorkerAction _runningAction;
        /// <summary>
        /// Marks the current tree load: TreeLoaded drops the result of any load whose list has
        /// since been replaced or cleared.
        /// </summary>
        private TreeListNodeFileSystemItems _treeItems;
        /// <summary>
        /// Set only after a tree load succeeds; while it is null, RunWorker and SaveSelection leave
        /// the migration's SelectedDirList as it is.
        /// </summary>
        private TreeListNodeFileSystemDir _selectionRoot;
        private TreeListNodeFileSystemDir _mandatoryRoot;

        public PluginUserControl(ref PluginSettings settings)
        {
            InitializeComponent();
            _settings = settings;
            _copyWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            _copyWorker.DoWork += CopyWorker_DoWork;
            _copyWorker.ProgressChanged += CopyWorker_ProgressChanged;
            _copyWorker.RunWorkerCompleted += CopyWorker_RunWorkerCompleted;
            // The property is static, so it applies to every tree of this type, not just this
            // control's.
            TreeListNodeFileSystemItems.ShowFiles = true;
        }

        /// <summary>
        /// Quelle ist die zuletzt gewählte (Einstellung sourceDir), sonst leer, bis der Anwender eine wählt; Ziel ist
        /// die aktuelle Installation; die Datenbanken sind die der aktuellen Installation.
        /// </summary>
        public void BuildUp()
        {
            var current = Application.Instance.CurrentConfiguration;
            // A missing setting leaves the source empty, and CreateMigration then builds no
            // migration.
            buttonEditSource.Text = GetSetting(MigrationBO.Setting_SourceDir) ?? "";
            buttonEditTarget.Text = current.InstallationPfad ?? "";
            // TearDown stores bool.ToString(), so only "True" restores a checked box; any other
            // value or a missing setting leaves it unchecked.
            checkEditStopServices.Checked = GetSetting(MigrationBO.Setting_StopServices) == bool.TrueString;
            checkEditOverwrite.Checked = GetSetting(MigrationBO.Setting_Overwrite) == bool.TrueString;

            var databases = current.DatenbankInfos;
            comboBoxEditDatabase.Properties.Items.Clear();
            comboBoxEditDatabase.Properties.Items.AddRange(databases.Select(x => x.Name));
            // Prefers the activated database, otherwise the first one; with no databases EditValue
            // is null, and DatabaseSection later becomes "".
            var database = databases.FirstOrDefault(x => x.IsActivated) ?? databases.FirstOrDefault();
            comboBoxEditDatabase.EditValue = database != null ? database.Name : null;

            // Must come after the fields above, because CreateMigration reads the paths, the
            // database and both options from the controls.
            CreateMigration();
        }

        /// <summary>
        /// Solange ein Prüf- oder Kopiervorgang läuft, kann die Seite nicht geschlossen werden.
        /// </summary>
        public bool CanClose()
        {
            if (_copyWorker.IsBusy)
            {
                labelControlInfo.Text = "Der Datenumzug läuft noch. Bitte warten oder den Vorgang abbrechen.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Speichert Quelle, Optionen und die ausgewählten Pfade und gibt den Datenumzug frei.
        /// </summary>
        public void TearDown()
        {
            SetSetting(MigrationBO.Setting_SourceDir, buttonEditSource.Text);
            SetSetting(MigrationBO.Setting_StopServices, checkEditStopServices.Checked.ToString());
            SetSetting(MigrationBO.Setting_Overwrite, checkEditOverwrite.Checked.ToString());
            if (_migration != null)
            {
                // Must run before Dispose, because the selection is written through the migration.
                SaveSelection();
                _migration.Dispose();
                _migration = null;
            }
            _settings.Save();
        }

        #region Datenumzug anlegen

        /// <summary>
        /// Schreibt die Auswahl im Baum in die Einstellungen, aus denen auch ein neu angelegter Datenumzug sie liest.
        /// </summary>
        private void SaveSelection()
        {
            // If the tree never loaded, the migration's current list is saved unchanged.
            if (_selectionRoot != null)
                _migration.SelectedDirList = _selectionRoot;
            _migration.SaveSelectedPathsSetting();
        }

        private void CreateMigration()
        {
            // Die Auswahl bleibt erhalten, wenn Quelle oder Ziel neu gewählt werden.
            if (_migration != null)
                SaveSelection();
            // Clearing _treeItems makes a tree load that is still running finish without effect in
            // TreeLoaded.
            _migration = null;
            _selectionRoot = null;
            _treeItems = null;
            treeListFolders.DataSource = null;
            gridControlErrors.DataSource = null;
            labelControlStandWarning.Visible = false;
            // With either path blank no migration exists, and SetBusy then disables Validate and
            // Start.
            if (!string.IsNullOrWhiteSpace(buttonEditSource.Text) && !string.IsNullOrWhiteSpace(buttonEditTarget.Text))
            {
                _migration = MigrationBO.GetNewInstance(buttonEditSource.Text, buttonEditTarget.Text, ref _settings);
                _migration.DatabaseSection = comboBoxEditDatabase.Text ?? "";
                _migration.StopDorrinexServices = checkEditStopServices.Checked;
                _migration.Overwrite = checkEditOverwrite.Checked;

                // Only -1 gives the "older" text. Any other negative value shows the "unknown"
                // text, and zero or above hides the label. For example, -2 shows the unknown
                // warning and 1 shows nothing.
                int stand = _migration.CompareTargetToSourceStand();
                labelControlStandWarning.Text = stand == -1
                    ? "Achtung: Der SW-Stand der Zielinstallation ist älter als der der Quellinstallation."
                    : "Achtung: Der SW-Stand der Quell- oder Zielinstallation ist unbekannt.";
                labelControlStandWarning.Visible = stand < 0;

                LoadTree();
            }
            // Updates the buttons for the new migration, or for none.
            SetBusy(false);
        }

        /// <summary>
        /// Lädt den Ordnerbaum der Quelle auf dem Lade-Worker der Liste. Pflichtordner und -dateien werden unter
        /// einem eigenen, festen Knoten gezeigt; die gespeicherte Auswahl wird wieder gesetzt.
        /// </summary>
        private void LoadTree()
        {
            var items = new TreeListNodeFileSystemItems();
            // The root starts without children; the worker below fills the whole tree.
            var root = new TreeListNodeFileSystemDir(null, _migration.SourceDirPath, "", TreeListNodeFileSystemItem.ChildrenLoadMode.None);
            _treeItems = items;
            labelControlInfo.Text = "Ordner der Quellinstallation werden geladen...";
            // The handler captures this load's items and root, so TreeLoaded can tell whether the
            // finished load is still current.
            items.LoadChildrenWorker.RunWorkerCompleted += (s, e) => TreeLoaded(items, root, e.Error);
            items.LoadChildrenWorker.RunWorkerAsync(new TreeListNodeFileSystemItems.LoadChildrenWorkerArgs(root, TreeListNodeFileSystemItem.ChildrenLoadMode.LoadTree, false));
        }

        private void TreeLoaded(TreeListNodeFileSystemItems items, TreeListNodeFileSystemDir root, Exception error)
        {
            // Skips stale loads and a control that has already been disposed.
            if (items != _treeItems || IsDisposed)
                return;
            if (error != null)
            {
                labelControlInfo.Text = "Die Quellinstallation kann nicht gelesen werden: " + error.Message;
                // Only an access-denied error offers a login, and a confirmed login starts a fresh
                // load. Other errors leave the message and an empty tree.
                if (error is UnauthorizedAccessException && AskForSourceLogin())
                    LoadTree();
                return;
            }

            _mandatoryRoot = new TreeListNodeFileSystemDir(null, true, "Pflichtdaten (werden immer kopiert)", root.Root, "", "Dateiordner", true, true, 0);
            // Runs before the selection is restored, so FindItem only searches the part of the
            // tree the user can choose from.
            MoveMandatoryItems(root);
            // Die Auswahl besteht genau aus den gespeicherten Pfaden; Pflichtdaten sind immer ausgewählt.
            root.Selected = false;
            _mandatoryRoot.Selected = true;
            foreach (var path in _migration.SelectedNameList ?? new List<string>())
            {
                // A trailing backslash is ignored and case does not matter, so "Daten\Archiv\"
                // matches "daten\archiv". Saved paths that no longer exist are skipped.
                var item = FindItem(root, path.TrimEnd('\\'));
                if (item != null)
                    item.Selected = true;
            }
            _selectionRoot = root;

            items.Add(_mandatoryRoot);
            items.Add(root);
            // The top-level list and each Children list of the mandatory subtree are watched, so
            // deselecting a mandatory item at any depth is caught.
            items.ListChanged += KeepMandatorySelected;
            SubscribeKeepMandatorySelected(_mandatoryRoot);
            treeListFolders.DataSource = items;
            labelControlInfo.Text = "";
        }

        /// <summary>
        /// Iterates over a copy because Children changes inside the loop. A mandatory item moves
        /// with its whole subtree and is not searched further; other items are searched
        /// recursively.
        /// </summary>
        private void MoveMandatoryItems(TreeListNodeFileSystemItem dir)
        {
            foreach (var child in dir.Children.ToList())
            {
                if (child.Mandatory)
                {
                    dir.Children.Remove(child);
                    _mandatoryRoot.Children.Add(child);
                    // Points the moved item at its new parent.
                    child.Parent = _mandatoryRoot;
                }
                else
                {
                    MoveMandatoryItems(child);
                }
            }
        }

        /// <summary>
        /// Depth-first search that returns the first item whose RelativePath matches, ignoring
        /// case, or null if none does.
        /// </summary>
        private static TreeListNodeFileSystemItem FindItem(TreeListNodeFileSystemItem parent, string relativePath)
        {
            foreach (var child in parent.Children)
            {
                if (string.Equals(child.RelativePath, relativePath, StringComparison.OrdinalIgnoreCase))
                    return child;
                var found = FindItem(child, relativePath);
                if (found != null)
                    return found;
            }
            return null;
        }

        private void SubscribeKeepMandatorySelected(TreeListNodeFileSystemItem item)
        {
            item.Children.ListChanged += KeepMandatorySelected;
            foreach (var child in item.Children)
                SubscribeKeepMandatorySelected(child);
        }

        /// <summary>
        /// Pflichtdaten bleiben ausgewählt: ein abgewählter Pflichtknoten wird gleich wieder ausgewählt.
        /// </summary>
        private void KeepMandatorySelected(object sender, ListChangedEventArgs e)
        {
            var list = (TreeListNodeFileSystemItems)sender;
            // Reacts only to ItemChanged at a valid index, and reselects a mandatory item whose
            // Selected is anything other than true.
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < list.Count && list[e.NewIndex].Mandatory && list[e.NewIndex].Selected != true)
                list[e.NewIndex].Selected = true;
        }

        #endregion

        #region Prüfen und Kopieren

        private void RunWorker(WorkerAction action)
        {
            // Ignores the call without a migration or while a run is active, so a second click
            // cannot start a parallel run.
            if (_migration == null || _copyWorker.IsBusy)
                return;
            // The tree selection and the database are copied in at each start, because tree
            // checkboxes do not update the migration on their own.
            if (_selectionRoot != null)
                _migration.SelectedDirList = _selectionRoot;
            _migration.DatabaseSection = comboBoxEditDatabase.Text ?? "";
            _runningAction = action;
            gridControlErrors.DataSource = null;
            SetBusy(true);
            _copyWorker.RunWorkerAsync(action);
        }

        /// <summary>
        /// Runs on the worker thread and touches only _migration, never a control.
        /// </summary>
        private void CopyWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = (BackgroundWorker)sender;
            switch ((WorkerAction)e.Argument)
            {
                case WorkerAction.Validate:
                    e.Result = _migration.Validate(ref worker);
                    break;
                case WorkerAction.Migrate:
                    // Starten prüft zuerst; nur Fehler, mit denen fortgefahren werden kann, lassen den Kopiervorgang zu.
                    e.Result = (_migration.Validate(ref worker) || _migration.ErrorMessages.All(x => x.CanContinue)) && _migration.MigrateAll(false, ref worker);
                    break;
                case WorkerAction.Retry:
                    // Retry copies again without validating first.
                    e.Result = _migration.MigrateAll(true, ref worker);
                    break;
            }
        }

        private void CopyWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var args = e.UserState as ProgressEventArgs;
            // Progress reports without ProgressEventArgs are ignored.
            if (args == null)
                return;
            ProgressBarControl bar = args.BarType == ProgressEventArgs.ProgressBarType.MainBar ? progressBarMain
                : args.BarType == ProgressEventArgs.ProgressBarType.DetailBar ? progressBarDetail : null;
            if (bar != null)
            {
                // Counts are clamped to int.MaxValue, so 3,000,000,000 shows as 2,147,483,647.
                bar.Maximum = (int)Math.Min(args.MaxCount, int.MaxValue);
                bar.Position = (int)Math.Min(args.CurrentCount, int.MaxValue);
            }
            // An empty InfoText keeps the previous message, and a null CurrentItem clears the
            // label.
            if (!string.IsNullOrEmpty(args.InfoText))
                labelControlInfo.Text = args.InfoText;
            labelControlCurrentItem.Text = args.CurrentItem ?? "";
        }

        private void CopyWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Without a migration there is nothing to show.
            if (_migration == null)
                return;
            SetBusy(false);
            // The error list is still loaded after an unexpected exception.
            if (e.Error != null)
                labelControlInfo.Text = "Unerwarteter Fehler: " + e.Error.Message;
            var errors = _migration.ErrorMessages.ToList();
            gridControlErrors.DataSource = errors;
            // A check never reruns and leaves Retry disabled, as SetBusy(true) set it.
            if (_runningAction == WorkerAction.Validate)
                return;

            // Ein verweigerter Zugriff auf den Quellrechner fragt nach den Zugangsdaten und versucht es erneut.
            if (errors.Any(x => x.Type == ErrorMessage.ErrorType.RemoteLogin)
                && _migration.CheckRemoteConnection(_migration.SourceLoginData) == MigrationBO.RemoteAccessResult.Denied
                && AskForSourceLogin())
            {
                // IsBusy is already false while RunWorkerCompleted runs, so RunWorker can start
                // the same action again.
                RunWorker(_runningAction);
                return;
            }
            // Retry is only possible when files were skipped.
            simpleButtonRetry.Enabled = errors.Any(x => x.Type == ErrorMessage.ErrorType.SkippedFile);
        }

        /// <summary>
        /// Returns false on cancel and leaves the stored login unchanged. On OK it copies all four
        /// values into SourceLoginData.
        /// </summary>
        private bool AskForSourceLogin()
        {
            var login = FoundationDialogStarter.ShowRemoteLoginDialog(_migration.SourceDirPath);
            if (login.DialogResult != DialogResult.OK)
                return false;
            _migration.SourceLoginData.Domain = login.Domain;
            _migration.SourceLoginData.Username = login.UserName;
            _migration.SourceLoginData.Password = login.Password;
            _migration.SourceLoginData.UncAccess = login.UncAccess;
            return true;
        }

        private void SetBusy(bool busy)
        {
            groupControlInstallation.Enabled = !busy;
            treeListFolders.Enabled = !busy;
            // Both buttons need a migration as well as an idle worker.
            simpleButtonValidate.Enabled = simpleButtonStart.Enabled = !busy && _migration != null;
            simpleButtonCancel.Enabled = busy;
            if (busy)
                simpleButtonRetry.Enabled = false;
        }

        #endregion

        #region Einstellungen

        private string GetSetting(string name)
        {
            // Returns the first value, or null when the setting is missing.
            return _settings[name] != null ? _settings[name].GetValues().FirstOrDefault() : null;
        }

        /// <summary>
        /// Replaces all values with the single value given, and creates a Value setting if none
        /// exists.
        /// </summary>
        private void SetSetting(string name, string value)
        {
            if (_settings[name] == null)
            {
                _settings.Add(new PluginSetting(PluginSettingType.Value, name, new[] { value }));
            }
            else
            {
                _settings[name].ClearValues();
                _settings[name].AddValueRange(new[] { value });
            }
        }

        #endregion

        #region Ereignisse

        /// <summary>
        /// Shared by the source and target fields; the sender tells which one.
        /// </summary>
        private void buttonEditInstallation_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var result = FoundationDialogStarter.ShowDorrinexPathDialog(Application.Instance.CurrentConfiguration.LogPfad);
            if (result.DialogResult == DialogResult.OK)
            {
                ((ButtonEdit)sender).Text = result.InstallationPath;
                // The path is written first so CreateMigration sees it, and the UNC access is
                // applied afterwards to the new migration's login data.
                CreateMigration();
                if (_migration != null && result.UncAccess != null)
                    (sender == buttonEditSource ? _migration.SourceLoginData : _migration.DestinationLoginData).UncAccess = result.UncAccess;
            }
        }

        /// <summary>
        /// Ein von Hand geänderter Pfad gilt nach dem Verlassen des Feldes.
        /// </summary>
        private void buttonEditInstallation_Validated(object sender, EventArgs e)
        {
            // Rebuilds only when a path really differs, ignoring case, so leaving a field
            // unchanged keeps the tree and its selection. With no migration it always tries again.
            if (_migration == null || !string.Equals(buttonEditSource.Text, _migration.SourceDirPath, StringComparison.OrdinalIgnoreCase)
                || !string.Equals(buttonEditTarget.Text, _migration.DestinationDirPath, StringComparison.OrdinalIgnoreCase))
                CreateMigration();
        }

        private void comboBoxEditDatabase_EditValueChanged(object sender, EventArgs e)
        {
            // These handlers keep an existing migration in sync; without one, CreateMigration
            // reads the controls anyway.
            if (_migration != null)
                _migration.DatabaseSection = comboBoxEditDatabase.Text ?? "";
        }

        private void checkEditStopServices_CheckedChanged(object sender, EventArgs e)
        {
            if (_migration != null)
                _migration.StopDorrinexServices = checkEditStopServices.Checked;
        }

        private void checkEditOverwrite_CheckedChanged(object sender, EventArgs e)
        {
            if (_migration != null)
                _migration.Overwrite = checkEditOverwrite.Checked;
        }

        private void simpleButtonValidate_Click(object sender, EventArgs e)
        {
            RunWorker(WorkerAction.Validate);
        }

        private void simpleButtonStart_Click(object sender, EventArgs e)
        {
            RunWorker(WorkerAction.Migrate);
        }

        private void simpleButtonRetry_Click(object sender, EventArgs e)
        {
            RunWorker(WorkerAction.Retry);
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            // Only requests cancellation; the buttons are restored when the worker's completion
            // handler runs.
            _copyWorker.CancelAsync();
        }

        #endregion
    }
}
