/*
 * Opens the application's modal dialogs for log files, database and server selection, installation
 * paths, remote login and function choice, and packs each outcome into a small result object that
 * carries the DialogResult plus whatever was picked. Each public method creates its form, shows it
 * modally, copies values out only when the result is OK, then disposes the form. Both database
 * overloads funnel into one private method, which in the compatibility GUI mode shows a plain file
 * picker instead of the database picker. In list modes the returned items come from
 * Application.Instance configuration rather than from the form, and a failure while reading them
 * turns the result into Abort.
 */
using Dorrinex.EnterpriseManager.Foundation.Framework;
using Dorrinex.EnterpriseManager.Foundation.LogManager;
using Dorrinex.EnterpriseManager.Foundation.Plugin;
using Dorrinex.EnterpriseManager.Host;

using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Application = Dorrinex.EnterpriseManager.Foundation.Framework.Application;

namespace Dorrinex.EnterpriseManager.Foundation.UI
{
    /// <summary>
    /// The list is always created and stays empty when the dialog is cancelled, so callers may
    /// iterate it without a null check.
    /// </summary>
    public class DatabaseSelectionResult
    {
        /// <summary>
        /// Holds OK when a selection was confirmed, Abort when reading the activated databases
        /// failed, and otherwise whatever the dialog returned.
        /// </summary>
        public DialogResult DialogResult { get; set; }
        public List<DatenbankInfo> SelectedDbs { get; set; }
    }

    /// <summary>
    /// SelectedServers is created before the dialog opens, so it is empty rather than null after a
    /// cancel or an Abort.
    /// </summary>
    public class ServerSelectionResult
    {
        public DialogResult DialogResult { get; set; }
        public List<ServerInfo> SelectedServers { get; set; }
    }

    /// <summary>
    /// Filled by ShowDorrinexPathDialog; only DialogResult is set when the dialog is not confirmed
    /// with OK.
    /// </summary>
    public class DorrinexPathDialogResult
    {
        public DialogResult DialogResult { get; set; }
        public string Name { get; set; }
        public string InstallationPath { get; set; }
        public string LogPath { get; set; }

        /// <summary>
        /// Taken from the dialog's UncCredentialAccess after OK, alongside the two paths.
        /// </summary>
        public ConnectUNCWithCredentials.UNCAccessWithCredentials UncAccess { get; set; }
    }

    /// <summary>
    /// Every field except DialogResult stays null unless the login form is confirmed with OK.
    /// </summary>
    public class RemoteLoginResult
    {
        public string Domain { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string UncRessource { get; set; }
        public ConnectUNCWithCredentials.UNCAccessWithCredentials UncAccess { get; set; }

        public DialogResult DialogResult { get; set; }
    }

    public class FoundationDialogStarter
    {
        /// <summary>
        /// A null parentWindow shows the viewer without an explicit owner; the form is disposed as
        /// soon as it closes.
        /// </summary>
        public static void ShowLogFilesDialog(string logFolderName, LogfileContentType contentType, IWin32Window parentWindow = null )
        {
            using (var logFilesForm = new LogfilesForm(logFolderName, contentType))
            {
                logFilesForm.ShowDialog(parentWindow);
            }
        }

        /// <summary>
        /// Zeigt den Dialog zur Auswahl der Datenbanken an
        /// </summary>
        /// <param name="includeCustom">die &lt;CustomInfo&gt; Datenbanken mit einbeziehen</param>
        public static DatabaseSelectionResult ShowDatabaseSelectionDialog(bool includeCustom, bool noInternalSelection, string serverAddressToFilterBy = "")
        {
            // This overload always passes EinDatenbankauswahl, so a confirmed dialog yields
            // exactly one database; noInternalSelection reaches the picker only through this path.
            return DatabaseSelectionDialog(true, DatenbankauswahlAnzeigeModus.EinDatenbankauswahl, includeCustom, serverAddressToFilterBy, noInternalSelection);
        }

        public static DatabaseSelectionResult ShowDatabaseSelectionDialog(DatenbankauswahlAnzeigeModus databaseListMode, bool includeCustom, string serverAddresstoFilterBy = "")
        {
            // The caller's mode picks both the picker's constructor and the shape of the result;
            // noInternalSelection keeps its default of false here.
            return DatabaseSelectionDialog(false, databaseListMode, includeCustom, serverAddresstoFilterBy);
        }

        /// <summary>
        /// useInternalSelectionCtor only chooses which picker constructor runs, while
        /// databaseListMode still decides after OK whether one database or all activated ones are
        /// returned.
        /// </summary>
        private static DatabaseSelectionResult DatabaseSelectionDialog(bool useInternalSelectionCtor, DatenbankauswahlAnzeigeModus databaseListMode, bool includeCustom, string serverAddresstoFilterBy = "", bool noInternalSelection = false)
        {
            var result = new DatabaseSelectionResult();
            // Created before either branch, so a cancelled dialog still hands back an empty list.
            result.SelectedDbs = new List<DatenbankInfo>();

            // In compatibility mode a single .dat file is picked from disk and wrapped as a local
            // database entry with id -1 instead of opening the database picker.
            if (Application.Instance.ModeManager.HostGuiMode == ModeManager.GuiMode.Kompatibel)
            {
                using (var dlg = new OpenFileDialog())
                {
                    dlg.CheckFileExists = true;
                    dlg.Multiselect = false;
                    dlg.Filter = ".dat-Datei (*.dat)|*.dat";
                    dlg.Title = "Datenbank Auswählen";

                    // The file picker is shown without an owner window.
                    result.DialogResult = dlg.ShowDialog();

                    if (result.DialogResult == DialogResult.OK)
                    {
                        // The file's folder is used for both path fields of the main entry.
                        string databaseFolder = System.IO.Path.GetDirectoryName(dlg.FileName);
                        // Example: picking C:\data\a.dat creates an entry with id -1 that holds
                        // C:\data\a.dat as its file, the string "LOCAL", and C:\data for both
                        // folder arguments.
                        result.SelectedDbs.Add((new DatenbankInfo(-1, new DatenbankHaupteintrag(-1, dlg.FileName, "LOCAL", databaseFolder, databaseFolder, ""), "", "", dlg.FileName, true, false)));
                    }
                }
            }
            else
            {
               
                // Declared outside the branches so both constructors share the single ShowDialog
                // call and the later Dispose.
                Datenbankauswahl das = null;

                if (useInternalSelectionCtor)
                {
                    das = new Datenbankauswahl(includeCustom, noInternalSelection, serverAddresstoFilterBy);
                }
                else
                {
                    das = new Datenbankauswahl(databaseListMode, includeCustom, serverAddresstoFilterBy);
                }

                result.DialogResult = das.ShowDialog();

                if (result.DialogResult == DialogResult.OK)
                {
                    // Single-selection modes return just the picked database; every other mode
                    // returns all activated databases from configuration regardless of what was
                    // marked in the dialog.
                    if (databaseListMode == DatenbankauswahlAnzeigeModus.EinDatenbankauswahl ||
                        databaseListMode == DatenbankauswahlAnzeigeModus.EinDatenpfadauswahl)
                    {
                        result.SelectedDbs.Add(das.GetSelectedDatenbank());
                    }
                    else
                    {
                        List<DatenbankInfo> infos = null;

                        // A failure reading the configuration turns the dialog result into Abort.
                        try
                        {
                            if (includeCustom)
                            {
                                // With includeCustom the list is drawn from AllDatabaseInfos,
                                // otherwise only from the current configuration; in both cases
                                // only IsActivated entries count, so three configured databases
                                // with two activated yield two.
                                infos = Application.Instance.AllDatabaseInfos.Where(x => x.IsActivated).ToList();
                            }
                            else
                            {
                                infos = Application.Instance.CurrentConfiguration.DatenbankInfos.Where(x => x.IsActivated).ToList();
                            }

                            // The query runs completely in ToList before anything is added, so a
                            // failure there leaves SelectedDbs empty.
                            result.SelectedDbs.AddRange(infos);
                        }
                        catch
                        {
                            infos = null;
                            // The caller then sees Abort together with an empty list rather than a
                            // partial one.
                            result.DialogResult = DialogResult.Abort;
                        }
                    }
                }
                // The picker is disposed only here, after the result has been read; an exception
                // from ShowDialog would skip this call.
                das.Dispose();
            }
            return result;
        }

        public static ServerSelectionResult ShowServerSelectionDialog(DatenbankauswahlAnzeigeModus serverListMode, bool includeCustom)
        {
            var result = new ServerSelectionResult();
            result.SelectedServers = new List<ServerInfo>();

            // The using block disposes the server picker even when ShowDialog throws.
            using (var sac = new ServerAuswahl(serverListMode, includeCustom))
            {
                result.DialogResult = sac.ShowDialog();

                if (result.DialogResult == DialogResult.OK)
                {
                    // Only EinDatenbankauswahl yields a single server; every other mode, including
                    // EinDatenpfadauswahl, returns all activated servers.
                    if (serverListMode == DatenbankauswahlAnzeigeModus.EinDatenbankauswahl)
                    {
                        // Exactly one server is added, whatever GetSelectedServer returns.
                        result.SelectedServers.Add(sac.GetSelectedServer());
                    }
                    else
                    {
                        List<ServerInfo> infos = null;

                        try
                        {
                            if (includeCustom)
                            {
                                // Mirrors the database case: includeCustom reads AllServerInfos,
                                // otherwise the current configuration's ServerInfos, keeping only
                                // activated entries.
                                infos = Application.Instance.AllServerInfos.Where(x => x.IsActivated).ToList();
                            }
                            else
                            {
                                infos = Application.Instance.CurrentConfiguration.ServerInfos.Where(x => x.IsActivated).ToList();
                            }

                            // Reached only after ToList has succeeded, so a failure leaves
                            // SelectedServers empty.
                            result.SelectedServers.AddRange(infos);
                        }
                        catch
                        {
                            infos = null;
                            // Signals a configuration read failure, which the caller cannot tell
                            // apart from a user abort by the result alone.
                            result.DialogResult = DialogResult.Abort;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// logFilePath is handed to the form's constructor, and the entered values are read back
        /// only after OK.
        /// </summary>
        public static DorrinexPathDialogResult ShowDorrinexPathDialog(string logFilePath)
        {
            var result = new DorrinexPathDialogResult();

            using (DorrinexInstallationPfad aip = new DorrinexInstallationPfad(logFilePath))
            {
                result.DialogResult = aip.ShowDialog();

                // Path, name and UNC access stay null unless the dialog is confirmed with OK.
                if (result.DialogResult == DialogResult.OK)
                {
                    // Installation path, log path, name and UNC access are read while the form is
                    // still alive, before the using block disposes it.
                    result.InstallationPath = aip.GetInstallationsPfad();
                    result.LogPath = aip.GetLogPfad();
                    result.Name = aip.Bezeichnung;
                    result.UncAccess = aip.UncCredentialAccess;
                }
            }
            return result;
        }

        /// <summary>
        /// pathOrIp and doCheck are passed unchanged to the login form; doCheck defaults to true.
        /// </summary>
        public static RemoteLoginResult ShowRemoteLoginDialog(string pathOrIp, bool doCheck = true)
        {
            var result = new RemoteLoginResult();

            using (RemoteLoginForm remoteLoginForm = new RemoteLoginForm(pathOrIp, doCheck))
            {
                result.DialogResult = remoteLoginForm.ShowDialog();
                // The credentials are copied out before the form is disposed at the end of the
                // using block.
                if (result.DialogResult == DialogResult.OK)
                {
                    result.Domain = remoteLoginForm.Domain;
                    result.UserName = remoteLoginForm.UserName;
                    result.Password = remoteLoginForm.Password;
                    result.UncAccess = remoteLoginForm.UncAccess;
                    result.UncRessource = remoteLoginForm.UncRessource;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null when the wizard is cancelled, as well as whatever FunctionToStart holds on
        /// OK.
        /// </summary>
        public static PluginFunction ShowFunctionWizard(IWin32Window parent, List<PluginFunction> functions)
        {
            // The given function list goes straight to the wizard form, which returns the user's
            // choice through FunctionToStart.
            using (var funcWizardForm = new FunctionWizardForm(functions))
            {
                if (funcWizardForm.ShowDialog(parent) == DialogResult.OK)
                {
                    // Returning from inside the using block still disposes the form, after
                    // FunctionToStart has been read.
                    return funcWizardForm.FunctionToStart;
                }
            }

            // Reached for every dialog result other than OK.
            return null;
        }
    }
}
