/*
 * Moves an installation's data from a source installation folder to a destination folder, either
 * of which may sit on another host, and drives the run from a background worker. A single
 * instance, created through GetNewInstance, holds both roots with their host login data, a fixed
 * mandatory file tree, a user selection tree restored from plugin settings, and a table of data
 * folders that either side's tomain.ini places outside the standard subfolders. Validate runs
 * first: it rebuilds that table, checks that the main application process is not running on either
 * host, counts files and compares the size with the destination's free space. MigrateAll can then
 * end that process and stop the listed services on both hosts, copy the mandatory tree, the
 * selection and the outlying folders, restart the services it stopped, carry portal login settings
 * across and write a log. Problems collect in ErrorMessages instead of being thrown, and progress
 * goes out through ReportProgress on the worker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Security.AccessControl;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Dorrinex.Business.Portal.LmgImportExport;
using ConnectUNCWithCredentials;
using DevExpress.XtraTreeList;
using Microsoft.Win32;
using Dorrinex.EnterpriseManager.Foundation.Framework;
using Dorrinex.EnterpriseManager.Foundation.Framework.Tools;
using Dorrinex.EnterpriseManager.Foundation.LogManager;
using Dorrinex.EnterpriseManager.Foundation.Plugin;
using Application = Dorrinex.EnterpriseManager.Foundation.Framework.Application;

namespace Dorrinex.EnterpriseManager.Plugins.Datenumzug
{
    /// <summary>
    /// Holds all migration state for one source and destination pair; Dispose releases the UNC
    /// connections kept by both login data objects.
    /// </summary>
    public class MigrationBO : IDisposable
    {

        /// <summary>
        /// Folder name under which the log provider creates each log; used both by the constructor
        /// and at the start of every MigrateAll.
        /// </summary>
        public const string LogFolderName = "Datenumzug";

        /// <summary>
        /// Outcome of CheckRemoteConnection: Denied when the WMI query throws
        /// UnauthorizedAccessException, Unavailable for any other exception, Successful when the
        /// query runs; Aborted is only the starting value there.
        /// </summary>
        public enum RemoteAccessResult
        {
            Aborted,
            Denied,
            Unavailable,
            Successful
        }

        /// <summary>
        /// Kinds of paths found in a tomain.ini. Entries in TomainDeviantPaths are only ever added
        /// for DataPath, CMSPath and AccessPath, and MandatoryToMainPaths gives a standard folder
        /// for five of the kinds. CopyFiles also parses folder names against these member names,
        /// ignoring case.
        /// </summary>
        public enum TomainPathType
        {
            None = 0,
            DataPath = 1,
            CMSPath = 2,
            AccessPath = 3,
            Zmisdata = 4,
            ListPath = 5,
            RechPath = 6,
            DocPath = 7,
            SteuPath = 8,
            ScanPath = 9,
            SRZPath = 10,
            Srzimport = 11
        }

        #region Nested Classes
            /// <summary>
            /// Direction in which ControlService drives a service; any value other than
            /// StartService is handled as a stop.
            /// </summary>
            private enum ServiceControl
            {
                None,
                StartService,
                StopService
            }

            /// <summary>
            /// Tells CompleteTomainIniPaths and ReconnectUncAccess which side they work on, which
            /// picks the login data, the installation root and the side named in messages.
            /// </summary>
            private enum InstallationType
            {
                None,
                Source,
                Target
            }

            /// <summary>
            /// Pairs the source tree to copy for one outlying folder with the target folder named
            /// in the destination tomain.ini. An empty DestinationPath makes MigrateAll fall back
            /// to the standard subfolder under the destination root. InitTomainSourcePaths sets
            /// DirToCopy to null on every existing entry before reading again, and CopyFiles
            /// redirects mandatory folders only for entries left without a source tree.
            /// </summary>
            public class TomainDeviantPath
            {
                public TreeListNodeFileSystemDir DirToCopy { get; set; }
                public String DestinationPath { get; set; }

                public TomainDeviantPath(TreeListNodeFileSystemDir dirToCopy, String destinationPath)
                {
                    DirToCopy = dirToCopy;
                    DestinationPath = destinationPath;
                }
            }

        #endregion

        #region Properties

        /// <summary>
        /// Log of the current run; the constructor creates one and each MigrateAll replaces it with
        /// a fresh writer, so every migration run writes its own log.
        /// </summary>
        private ILogfileWriter _fileWriter = null;

        /// <summary>
        /// Relative paths of the user's selection, folders ending in a backslash; loaded lazily
        /// from the settings and rewritten whenever the selection is read back from the tree.
        /// </summary>
        private List<string> _selectedPathsList;

        /// <summary>
        /// Name of the ini file that TryReadTomainPaths looks up directly under an installation
        /// root.
        /// </summary>
        private const string TomainIni = "tomain.ini";
        /// <summary>
        /// Info text reported whenever a pending cancellation is noticed between or inside the copy
        /// phases.
        /// </summary>
        private const string _cancelMessage = "Abbrechen und aktuelle Phase beenden...";

        /// <summary>
        /// Keys in PluginSettings. Setting_SelectedPaths holds the saved selection as a list
        /// setting, read by LoadSelectedPaths and written by SaveSelectedPathsSetting.
        /// </summary>
        public const string Setting_SelectedPaths = "selectedPaths";
        public const string Setting_StopServices = "stopServices";
        public const string Setting_Overwrite = "overwrite";
        public const string Setting_SourceDir = "sourceDir";

        /// <summary>
        /// Cached trees for the selection and the mandatory items. Both are built on first access
        /// and set back to null when the source root changes; the mandatory one also when the
        /// database section changes, so the next access rebuilds it.
        /// </summary>
        private TreeListNodeFileSystemDir _selectedDirList;
        private TreeListNodeFileSystemDir _mandatoryDirList;

        /// <summary>
        /// Totals and progress counters. Sizes come from the trees' Size values rounded to whole
        /// numbers. The file totals are set by SetFileCountAndSize or the SelectedDirList setter
        /// and survive a partial Reset, while the current counters are cleared by every Reset.
        /// </summary>
        private ulong _mandatoryDirSizeToCopy;
        private ulong _selectedDirSizeToCopy;
        private ulong _dirCurrentSizeCopied;
        private ulong _fileSizeToCopy;
        private int _fileCurrentPercentCopied;
        private ulong _currentFilesCopied;
        private ulong _mandatoryFilesToCopy;
        private ulong _selectedFilesToCopy;

        /// <summary>
        /// Lazily loads the saved selection. LoadSelectedPaths returns null when no setting exists,
        /// so the getter tries again on every access until a list is stored.
        /// </summary>
        public List<string> SelectedNameList
        {
            get
            {
                if (_selectedPathsList == null)
                {
                    _selectedPathsList = LoadSelectedPaths();
                }
                return _selectedPathsList;
            }
            private set { _selectedPathsList = value; }
        }

        /// <summary>
        /// Services stopped before copying and restarted afterwards, on both hosts. The names act
        /// as prefixes in two ways: locally a name starting with the fastobjects prefix is matched
        /// against installed service names by prefix, and remotely a WMI LIKE query matches every
        /// display name that starts with the entry. GetAllFoServices appends further entries.
        /// </summary>
        private List<string> _serviceNames = new List<string>
        {
            "dorrinex scheduler server",
            "fastobjects server"
        };

        // A service that has not reached the requested state after this time counts as failed.
        private static readonly TimeSpan ServiceTimeout = TimeSpan.FromSeconds(30);

        private String _destinationDirPath = "";
        public String DestinationDirPath
        {
            get { return _destinationDirPath; }
            // Stores the UNC form of a mapped path when the helper finds one, otherwise the value
            // as given, and replaces the login data with a new one carrying empty credentials for
            // the host. The call to InitTomainDestinationPaths returns at once when the
            // constructor sets this path, because DatabaseSection is still empty then, and its
            // result is not kept.
            private set
            {
                var uncPath = AppTools.GetUNCFromPath(value);
                if (string.IsNullOrEmpty(uncPath))
                {
                    _destinationDirPath = value;
                }
                else
                {
                    _destinationDirPath = uncPath;
                }

                var isLocal = IsLocalPath(_destinationDirPath);
                var host = String.Empty;
                if (isLocal)
                {
                    host = Dns.GetHostName();
                }
                else
                {
                    // A non-local path has to parse as a URI; for \\server\share\dir the Host
                    // property yields server.
                    var uri = new Uri(_destinationDirPath);
                    host = uri.Host;
                }

                // Any credentials set on the previous login data are lost here, as are its UNC
                // connection and list of stopped services.
                DestinationLoginData = new HostLoginData(host, "", "", "", isLocal);
                InitTomainDestinationPaths(DatabaseSection);
            }
        }
        /// <summary>
        /// Host, credentials, locality, UNC connection and the list of services stopped on that
        /// host during a run.
        /// </summary>
        public HostLoginData DestinationLoginData { get; set; }

        private String _sourceDirPath = "";
        public String SourceDirPath
        {
            get { return _sourceDirPath; }
            // Same UNC conversion and host handling as for the destination, but without reading
            // any tomain.ini.
            private set
            {
                var uncPath = AppTools.GetUNCFromPath(value);
                if (string.IsNullOrEmpty(uncPath))
                {
                    _sourceDirPath = value;
                }
                else
                {
                    _sourceDirPath = uncPath;
                }

                var isLocal = IsLocalPath(_sourceDirPath);
                var host = String.Empty;

                host = WmiMappedDriveResolver.ResolveToUNC(value);
                host = PathResolver.GetUNCPath(value);
                if (isLocal)
                {
                    host = Dns.GetHostName();
                }
                else
                {
                    var uri = new Uri(_sourceDirPath);
                    host = uri.Host;
                }

                SourceLoginData = new HostLoginData(host, "", "", "", isLocal);

                // Both cached trees were rooted at the old source folder, so they are dropped and
                // rebuilt on next access.
                _mandatoryDirList = null;
                _selectedDirList = null;
            }
        }
        public HostLoginData SourceLoginData { get; set; }

        /// <summary>
        /// The getter rebuilds the tree from SelectedNameList when nothing is cached, and keeps
        /// returning null while no paths are saved. Assigning a tree recomputes the selected file
        /// count, the selected size and the name list from it; assigning null only clears the
        /// cache, so the next read rebuilds from the saved names.
        /// </summary>
        public TreeListNodeFileSystemDir SelectedDirList
        {
            get
            {
                if (_selectedDirList == null)
                {
                    _selectedDirList = InitSelectedListFromPaths();
                }
                return _selectedDirList;
            }
            set
            {
                _selectedDirList = value;
                if (value != null)
                {
                    _selectedFilesToCopy = GetFileCount(_selectedDirList, true);
                    // Reads back through the getter, which returns the tree just assigned.
                    _selectedDirSizeToCopy = (ulong)Math.Round(SelectedDirList.GetSelectedSize());
                    SelectedNameList = GetSelectedPathsFromTree(SelectedDirList);
                }
            }
        }

        /// <summary>
        /// Built on first access by InitMandatoryList, which leaves out standard folders for which
        /// TomainDeviantPaths holds a source tree, so the cached tree reflects that table as it was
        /// when the tree was built.
        /// </summary>
        public TreeListNodeFileSystemDir MandatoryDirList
        {
            get
            {
                if (_mandatoryDirList == null)
                {
                    _mandatoryDirList = InitMandatoryList();
                }
                return _mandatoryDirList;
            }
        }

        /// <summary>
        /// Outlying folders by type. Validate and CheckIfToMainSeparateItems replace it with an
        /// empty table and fill it: the source side supplies the tree to copy, the destination side
        /// the target folder. The Init methods add to it and need it to be non-null.
        /// </summary>
        public Dictionary<TomainPathType, TomainDeviantPath> TomainDeviantPaths { get; private set; }

        /// <summary>
        /// StopDorrinexServices makes MigrateAll end the main process and stop the listed services
        /// on both hosts; Overwrite lets an existing destination file be replaced instead of the
        /// copy going beside it under a numbered name.
        /// </summary>
        public bool StopDorrinexServices { get; set; }
        public bool Overwrite { get; set; }

        /// <summary>
        /// Without this flag, a non-empty ZMISDATA entry in either tomain.ini produces an error and
        /// no outlying paths are taken for that side.
        /// </summary>
        public bool AllowSeperateZmisData { get; set; }

        private string _databaseSection = "";

        /// <summary>
        /// Name of the database whose ldb_ section is read from both tomain.ini files. A change,
        /// compared without case, drops the cached mandatory tree so it is rebuilt for the new
        /// section.
        /// </summary>
        public string DatabaseSection
        {
            get { return _databaseSection; }

            set
            {
                if (!_databaseSection.ToUpper().Equals(value.ToUpper()))
                    _mandatoryDirList = null;

                _databaseSection = value;
            }
        }

        public PluginSettings Settings { get; private set; }
        public bool EMailInPluginActivated { get; set; }

        /// <summary>
        /// True only when mail is enabled globally and either mail is sent from all plugins or this
        /// plugin's own flag is set; decides whether the logs get the mail type as well as the file
        /// type.
        /// </summary>
        public bool EMailActivated
        {
            get
            {
                return ((Application.Instance.GlobalConfig.MailConfig.Enabled) && (Application.Instance.GlobalConfig.MailConfig.SendInAllPlugins || (EMailInPluginActivated)));
            }
        }

        public TimeSpan EstimatedTime { get; private set; }

        public List<ErrorMessage> ErrorMessages { get; private set; }

        /// <summary>
        /// Shared by all callers through Instance; null until GetNewInstance first runs.
        /// </summary>
        private static MigrationBO _instance = null;

        public static MigrationBO Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Disposes any previous instance, releasing its UNC connections, before creating the next,
        /// so only one instance holds connections at a time. The settings object is only stored,
        /// not replaced, despite being passed by reference.
        /// </summary>
        public static MigrationBO GetNewInstance(String sourcePath, String destinationPath, ref PluginSettings settings)
        {
            if (_instance != null)
                _instance.Dispose();

            _instance = new MigrationBO(sourcePath, destinationPath, ref settings);
            return _instance;
        }

        /// <summary>
        /// Items always copied from the source root, relative and lowercase, folders with a
        /// trailing backslash. IsMandatory and InitMandatoryList depend on exactly this form.
        /// </summary>
        public static List<String> MandatoryNameList = new List<String>
        {
            @"config\",
            @"internet-assistent\isetup.ini",
            @"vorlagen\"
        };

        /// <summary>
        /// Standard folder under an installation root for each path type that tomain.ini can move
        /// elsewhere. These folders belong to the mandatory tree unless an outlying source tree
        /// replaces them, and they are the fallback target when an outlying folder has no
        /// destination path.
        /// </summary>
        public static Dictionary<TomainPathType, String> MandatoryToMainPaths = new Dictionary<TomainPathType, String>
        {
            { TomainPathType.CMSPath, "cms\\" },
            { TomainPathType.DataPath, "daten\\" },
            { TomainPathType.AccessPath, "db\\" },
            { TomainPathType.ListPath, "listen\\" },
            { TomainPathType.RechPath, "rechnungen\\" }
        };

        /// <summary>
        /// Relative paths that copying and counting skip. Lookup is an exact list match: folders
        /// are compared with a trailing backslash appended and files as they stand, so the case and
        /// separators of a node's relative path must match an entry.
        /// </summary>
        public static List<String> BlackList = new List<String>
        {
            @"daten\remotecontrol\datasetscheduledata.xml",
            @"daten\remotecontrol\remotecontrolstateexamples.bin",
            @"daten\sdn\daten\temp\",
            @"daten\sdn\databases\pg_stat_tmp\",
            Path.Combine(@"daten\sdn\databases\postmaster.pid"),
        };

        /// <summary>
        /// DirSizeToCopy and FilesToCopy add the mandatory and selected totals. The file counts of
        /// the outlying trees are added into the mandatory file count, but their sizes are not
        /// added anywhere.
        /// </summary>
        public ulong MandatoryDirSizeToCopy { get { return _mandatoryDirSizeToCopy; } }
        public ulong SelectedDirSizeToCopy { get { return _selectedDirSizeToCopy; } }
        public ulong DirSizeToCopy { get { return _mandatoryDirSizeToCopy + _selectedDirSizeToCopy; } }
        public ulong DirCurrentSizeCopied { get { return _dirCurrentSizeCopied; } }
        public ulong FileSizeToCopy { get { return _fileSizeToCopy; } }
        public ulong CurrentFilesCopied { get { return _currentFilesCopied; } }
        public ulong MandatoryFilesToCopy { get { return _mandatoryFilesToCopy; } set { _mandatoryFilesToCopy = value; } }
        public ulong SelectedFilesToCopy { get { return _selectedFilesToCopy; } set { _selectedFilesToCopy = value; } }
        public ulong FilesToCopy { get { return _mandatoryFilesToCopy + _selectedFilesToCopy; } }
        /// <summary>
        /// Worker that receives progress reports and is polled for cancellation; set by Validate
        /// and MigrateAll. Every use is guarded against null, so the methods also run without a
        /// worker.
        /// </summary>
        public BackgroundWorker CopyWorker { get; private set; }


        /// <summary>
        /// Constructor
        /// </summary>
        private MigrationBO(String sourcePath, String destinationPath, ref PluginSettings settings)
        {
            // The log writer is created before anything else so it exists for the rest of
            // construction; mail is added to the log type only when EMailActivated.
            LogfileType logFileType = LogfileType.File;
            if (EMailActivated)
            {
                logFileType |= LogfileType.Mail;
            }

            ErrorInfo logInfo = null;
            // logInfo is filled when the writer reports a problem; it is shown to the user only at
            // the end, after paths and settings are in place.
            _fileWriter = Application.Instance.LogfileProvider.CreateNewLogfileWriter(MigrationBO.LogFolderName, logFileType, ref logInfo, LogfileContentType.WithTimestamp);

            _stopwatch = new Stopwatch();

            ErrorMessages = new List<ErrorMessage>();

            // The source root is set before the destination; each setter converts the path and
            // builds the host login data. Settings is assigned after them, and neither setter
            // reads it.
            SourceDirPath = sourcePath;
            DestinationDirPath = destinationPath;
            Settings = settings;

            if (logInfo != null)
            {
                StandardMessageBox.Show(logInfo.Message, logInfo.Title, MessageBoxButtons.OK, logInfo.Type == ErrorInfo.ErrorType.Error ? MessageBoxIcon.Error : MessageBoxIcon.Exclamation);
            }
        }

        #endregion

        #region Methods

        #region Initialization and IDisposable

        /// <summary>
        /// Releases the UNC connections of both login data objects and drops the worker reference;
        /// with false it does nothing.
        /// </summary>
        public void Dispose(Boolean cleanUpManagedReources)
        {
            if (cleanUpManagedReources)
            {
                if (SourceLoginData != null && SourceLoginData.UncAccess != null)
                    SourceLoginData.UncAccess.Dispose();

                if (DestinationLoginData != null && DestinationLoginData.UncAccess != null)
                    DestinationLoginData.UncAccess.Dispose();

                CopyWorker = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Tells whether a relative path names a fixed mandatory item or a standard main folder.
        /// The input is lowercased and tried both as given and with a backslash appended, so
        /// "Config" matches "config\" and "Daten" matches "daten\"; a file such as
        /// "internet-assistent\isetup.ini" matches only in full after lowercasing.
        /// </summary>
        public bool IsMandatory(string relativePath)
        {
            if (MandatoryNameList.Contains((relativePath.ToLower() + @"\")) || MandatoryNameList.Contains(relativePath.ToLower()))
                return true;

            foreach (var value in MandatoryToMainPaths)
            {
                if (MandatoryToMainPaths[value.Key].ToLower().Equals(relativePath.ToLower() + @"\") || MandatoryToMainPaths[value.Key].ToLower().Equals(relativePath.ToLower()))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Reads the saved selection, returning null when the setting does not exist and an empty
        /// list when it holds no values. Entries without an extension are taken as folders and get
        /// a trailing backslash, so "vorlagen\extra" becomes "vorlagen\extra\" while "a\b.txt"
        /// stays; a folder name containing a dot counts as having an extension and is left as it
        /// is.
        /// </summary>
        private List<String> LoadSelectedPaths()
        {
            List<String> returnList = null;
            if (Settings[Setting_SelectedPaths] != null)
            {
                returnList = Settings[Setting_SelectedPaths].GetValues() ?? new List<String>();
                for (int i = 0; i < returnList.Count; i++)
                {
                    if (!Path.HasExtension(returnList[i]) && !returnList[i].EndsWith(@"\"))
                        returnList[i] = returnList[i] + @"\";
                }
            }
            return returnList;
        }

        /// <summary>
        /// Rebuilds SelectedNameList from the current tree; reading SelectedDirList may itself
        /// first build the tree from the saved names.
        /// </summary>
        public void ResetSelectedPaths()
        {
            SelectedNameList = GetSelectedPathsFromTree(SelectedDirList);
        }

        /// <summary>
        /// Turns the tri-state selection back into relative paths. A folder marked true gives one
        /// entry ending in a backslash and is not searched further; a folder marked null (partly
        /// selected) is searched; false is skipped. Files count only when marked true. Example:
        /// daten partly selected, with subfolder daten\a fully selected and file daten\x.txt
        /// checked, gives "daten\a\" and "daten\x.txt".
        /// </summary>
        public List<String> GetSelectedPathsFromTree(TreeListNodeFileSystemDir parentDir)
        {
            List<String> selectedPathsList = new List<String>();
            // Alle Unterordner durchsuchen
            foreach (var child in parentDir.Children)
            {
                if (child is TreeListNodeFileSystemDir)
                {
                    if (child.Selected != false)
                    {
                        if (child.Selected == true)
                        {
                            selectedPathsList.Add(child.RelativePath.EndsWith(@"\") ? child.RelativePath : child.RelativePath + @"\");
                        }
                        else
                        {
                            selectedPathsList.AddRange(GetSelectedPathsFromTree((TreeListNodeFileSystemDir)child));
                        }
                    }
                }
                else if (child is TreeListNodeFileSystemFile)
                {
                    if (child.Selected == true)
                    {
                        selectedPathsList.Add(child.RelativePath);
                    }
                }
            }
            return selectedPathsList;
        }

        /// <summary>
        /// Reads CMSPath, DataPath, AccessPath and ZMISDATA from section "ldb_" plus the database
        /// name of the tomain.ini under the given root. Each value becomes its UNC form when the
        /// helper finds one, else stays as read, and a missing key gives an empty string. Returns
        /// false only when the ini file is absent, with all outputs empty.
        /// </summary>
        private Boolean TryReadTomainPaths(string dorrinexPath, string databaseSection, out string dataPath,  out string cmsPath, out string accessPath, out string zmisData)
        {
            cmsPath = "";
            dataPath = "";
            zmisData = "";
            accessPath = "";

            var uncPath = "";
            var path = System.IO.Path.Combine(dorrinexPath, TomainIni);
            if (System.IO.File.Exists(path))
            {
                var tradCmsPath = DllImport.GetIniEinstellung("ldb_" + databaseSection, "CMSPath", "", path);

                uncPath = AppTools.GetUNCFromPath(tradCmsPath);
                cmsPath = !String.IsNullOrWhiteSpace(uncPath) ? uncPath : tradCmsPath;

                var tradDataPath = DllImport.GetIniEinstellung("ldb_" + databaseSection, "DataPath", "", path);

                uncPath = AppTools.GetUNCFromPath(tradDataPath);
                dataPath = !String.IsNullOrWhiteSpace(uncPath) ? uncPath : tradDataPath;

                var tradAccessPath = DllImport.GetIniEinstellung("ldb_" + databaseSection, "AccessPath", "", path);

                uncPath = AppTools.GetUNCFromPath(tradAccessPath);
                accessPath = !String.IsNullOrWhiteSpace(uncPath) ? uncPath : tradAccessPath;

                var tradZmisDataPath = DllImport.GetIniEinstellung("ldb_" + databaseSection, "ZMISDATA", "", path);
                uncPath = AppTools.GetUNCFromPath(tradZmisDataPath);
                zmisData = !String.IsNullOrWhiteSpace(uncPath) ? uncPath : tradZmisDataPath;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Re-reads both tomain.ini files for the given section into a new TomainDeviantPaths and
        /// tells whether outlying folders are involved. The full names of the previous source trees
        /// are saved first because the table is then replaced. errorText joins the source and
        /// destination messages with a line break, and any message makes the result false.
        /// </summary>
        public Boolean CheckIfToMainSeparateItems(string databaseSection, out string errorText)
        {
            string trCmsPath = "", trDataPath = "", trAccessPath = "";
            if (TomainDeviantPaths != null && TomainDeviantPaths.Count > 0)
            {
                trDataPath = TomainDeviantPaths.ContainsKey(TomainPathType.DataPath) ? TomainDeviantPaths[TomainPathType.DataPath].DirToCopy.FullName : "";
                trCmsPath = TomainDeviantPaths.ContainsKey(TomainPathType.CMSPath) ? TomainDeviantPaths[TomainPathType.CMSPath].DirToCopy.FullName : "";
                trAccessPath = TomainDeviantPaths.ContainsKey(TomainPathType.AccessPath) ? TomainDeviantPaths[TomainPathType.AccessPath].DirToCopy.FullName : "";
            }
            TomainDeviantPaths = new Dictionary<TomainPathType, TomainDeviantPath>();

            errorText = InitTomainSourcePaths(databaseSection);
            if (!string.IsNullOrWhiteSpace(errorText)) { errorText = errorText + Environment.NewLine; } 
            errorText = errorText + InitTomainDestinationPaths(databaseSection);

            if (string.IsNullOrWhiteSpace(errorText))
            {
                // Since && binds tighter than ||, the test is true when any earlier source tree
                // was recorded, or when a newly found tree's uppercased full name is not equal to
                // the recorded name of its kind.
                if (!string.IsNullOrWhiteSpace(trDataPath) || TomainDeviantPaths.ContainsKey(TomainPathType.DataPath) && !TomainDeviantPaths[TomainPathType.DataPath].DirToCopy.FullName.ToUpper().Equals(trDataPath) ||
                    !string.IsNullOrWhiteSpace(trCmsPath) || TomainDeviantPaths.ContainsKey(TomainPathType.CMSPath) && !TomainDeviantPaths[TomainPathType.CMSPath].DirToCopy.FullName.ToUpper().Equals(trCmsPath) ||
                    !string.IsNullOrWhiteSpace(trAccessPath) || TomainDeviantPaths.ContainsKey(TomainPathType.AccessPath) && !TomainDeviantPaths[TomainPathType.AccessPath].DirToCopy.FullName.ToUpper().Equals(trAccessPath))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds a share for a local folder on a host by asking for the UNC path of the folder and,
        /// while the answer is blank, of each parent in turn. Example: "d:\app\daten" is tried,
        /// then "d:\app"; cutting again would leave the last separator at index 2, so the loop
        /// stops before the drive root and returns the last blank answer. The result is lowercased
        /// and shareRoot is always empty.
        /// </summary>
        public static string GetSharePath(string localPath, string host, string username, string password, out string shareRoot)
        {
            shareRoot = "";
            string sharePath = null;
            do
            {
                if (sharePath != null)
                {
                    // Trailing separators of both kinds are dropped first so LastIndexOfAny finds
                    // the separator before the last segment rather than a final one.
                    localPath = localPath.TrimEnd('\\').TrimEnd('/');
                    //Suche nächsten Backslash bzw Slash von rechts
                    var nextIndexSlash = localPath.LastIndexOfAny(new char[] { '/', '\\' });
                    if (nextIndexSlash <= 2)
                        break;
                    
                    localPath = localPath.Substring(0, nextIndexSlash);
                }

                sharePath = AppTools.ConvertLocalFolderPathToUncPath(localPath, host, username, password).ToLower();

            } while (String.IsNullOrWhiteSpace(sharePath));
            return sharePath;
        }

        /// <summary>
        /// Turns the paths read from one side's tomain.ini into paths usable from this machine,
        /// updating them in place. A path beginning with $(ZMISDATA) gets the ZMISDATA folder
        /// substituted, or the installation root when the ini names none. On a remote host, an
        /// absolute path not in UNC form gets the ZMISDATA prefix swapped for the share
        /// GetSharePath finds. Returns the problem messages; nothing happens when all three paths
        /// are blank.
        /// </summary>
        private string CompleteTomainIniPaths(InstallationType installationType, ref string dataPath, ref string cmsPath, ref string accessPath, string zmisData = "")
        {
            string resultText = "";
            if (!string.IsNullOrWhiteSpace(cmsPath) || !string.IsNullOrWhiteSpace(dataPath) || !string.IsNullOrWhiteSpace(accessPath))
            {
                string zmisDataValue = "";
                HostLoginData data = installationType == InstallationType.Source ? SourceLoginData : DestinationLoginData;

                //$(ZMISDATA) muss zum Verzeichnis des Source- bzw. Destination-Verzeichnisses ersetzt werden 
                if (string.IsNullOrWhiteSpace(zmisData))
                {
                    // Default for the placeholder: the installation root of that side, so
                    // "$(ZMISDATA)\cms" with a source root of "\\srv\app" becomes "\\srv\app\cms".
                    zmisDataValue = installationType == InstallationType.Source ? SourceDirPath : DestinationDirPath;
                }
                else
                {
                    zmisDataValue = zmisData;
                }

                //Wenn ZMIS-Daten vorhanden prüfen und wenn das System Remote ist muss aus dem lokalen Pfad ein UNC werden
                if (!string.IsNullOrWhiteSpace(zmisData))
                {
                    // A separate ZMISDATA folder is accepted only when AllowSeperateZmisData is
                    // set; otherwise the side is reported as an unsupported special installation,
                    // and since the Init methods add entries only when this method reports
                    // nothing, that side yields no outlying paths.
                    if (AllowSeperateZmisData)
                    {
                        zmisData = zmisData.ToLower();
                        Uri zmisDataUNC = null;
                        // A value that is not an absolute path makes the Uri constructor throw;
                        // the exception is swallowed and zmisDataUNC stays null, so no share
                        // lookup happens.
                        try
                        {
                            zmisDataUNC = new Uri(zmisData);
                        }
                        catch
                        {
                        }
                        // Only a remote host with a path in local form, such as d:\data, needs a
                        // share; the whole lowercased value is replaced by the share path found
                        // for it, which also becomes the placeholder value.
                        if (!data.IsLocal && zmisDataUNC != null && !zmisDataUNC.IsUnc)
                        {
                            string zmisDataTemp = zmisData.ToLower();
                            string shareRoot;
                            string sharePath = GetSharePath(zmisDataTemp, data.Host, data.Username, data.Password, out shareRoot);
                            if (!string.IsNullOrWhiteSpace(sharePath))
                            {
                                zmisData = zmisData.Replace(zmisDataTemp, sharePath);
                                zmisDataValue = zmisData;
                            }
                            else
                            {
                                resultText = resultText + string.Format("Es kann dem in der Tomain.ini des {0} angegebenen Datenpfad kein UNC-Pfad zugeordnet werden." + Environment.NewLine, installationType == InstallationType.Source ? "Quellsystems" : "Zielsystems");
                            }
                        }
                    }
                    else
                    {
                        resultText = resultText + string.Format("Es handelt sich bei der {0} um eine Sonderinstallation, für welche der Datenumzug nicht unterstützt wird." + Environment.NewLine, installationType == InstallationType.Source ? "Quelle" : "Ziel");
                    }
                }

                // The three paths follow one pattern: placeholder substitution, or, for a remote
                // host and a path not in UNC form, a share lookup on the lowercased ZMISDATA value
                // whose occurrence in the path is then replaced. A path that fails to parse as a
                // URI stays unchanged.
                if (!string.IsNullOrWhiteSpace(cmsPath))
                {
                    if (cmsPath.ToLower().StartsWith("$(zmisdata)"))
                    {
                        cmsPath = ReplaceZmisdata(cmsPath, zmisDataValue);
                    }
                    else
                    {
                        Uri cmsPathUri = null;
                        try
                        {
                            cmsPathUri = new Uri(cmsPath);
                            if (!data.IsLocal && !cmsPathUri.IsUnc)
                            {
                                string zmisDataTemp = zmisData.ToLower();
                                string shareRoot;
                                string sharePath = GetSharePath(zmisDataTemp, data.Host, data.Username, data.Password, out shareRoot);
                                if (!string.IsNullOrWhiteSpace(sharePath))
                                {
                                    cmsPath = cmsPath.Replace(zmisDataTemp, sharePath);
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                // Same handling as the CMS path, applied to the data folder.
                if (!string.IsNullOrWhiteSpace(dataPath))
                {
                    if (dataPath.ToLower().StartsWith("$(zmisdata)"))
                    {
                        dataPath = ReplaceZmisdata(dataPath, zmisDataValue);
                    }
                    else
                    {
                        Uri dataPathUri = null;
                        try
                        {
                            dataPathUri = new Uri(dataPath);
                            if (!data.IsLocal && !dataPathUri.IsUnc)
                            {
                                string zmisDataTemp = zmisData.ToLower();
                                string shareRoot;
                                string sharePath = GetSharePath(zmisDataTemp, data.Host, data.Username, data.Password, out shareRoot);
                                if (!string.IsNullOrWhiteSpace(sharePath))
                                {
                                    dataPath = dataPath.Replace(zmisDataTemp, sharePath);
                                }
                            }
                        }
                        catch
                        {
                        }

                    }
                }
                // Same handling again, applied to the server path.
                if (!string.IsNullOrWhiteSpace(accessPath))
                {
                    if (accessPath.ToLower().StartsWith("$(zmisdata)"))
                    {
                        accessPath = ReplaceZmisdata(accessPath, zmisDataValue);
                    }
                    else
                    {
                        Uri accessPathUri = null;
                        try
                        {
                            accessPathUri = new Uri(accessPath);
                            if (!data.IsLocal && !accessPathUri.IsUnc)
                            {
                                string zmisDataTemp = zmisData.ToLower();
                                string shareRoot;
                                string sharePath = GetSharePath(zmisDataTemp, data.Host, data.Username, data.Password, out shareRoot);
                                if (!string.IsNullOrWhiteSpace(sharePath))
                                {
                                    accessPath = accessPath.Replace(zmisDataTemp, sharePath);
                                }
                            }
                        }
                        catch
                        {
                        }

                    }
                }
            }
            return resultText;
        }

        #endregion

        #region Validation

        /// <summary>
        /// Reads the source tomain.ini and adds an entry to TomainDeviantPaths for each data, CMS
        /// or server path that differs from the standard subfolder under the source root, with a
        /// fully loaded tree marked mandatory as DirToCopy. Existing entries first lose their
        /// source tree. Returns messages for a missing ini, a path that does not exist or a server
        /// folder without database files. TomainDeviantPaths must be non-null, and an empty section
        /// returns at once with no message.
        /// </summary>
        private string InitTomainSourcePaths(string databaseSection = "StandardDb")
        {
            string resultText = "";
            if (!String.IsNullOrWhiteSpace(databaseSection))
            {
                string tradDataPath = "", tradCmsPath = "", tradAccessPath = "", zmisData = "";

                if (TomainDeviantPaths != null)
                {
                    foreach (var tp in TomainDeviantPaths)
                        tp.Value.DirToCopy = null;
                }

                if (!TryReadTomainPaths(SourceDirPath, databaseSection, out tradDataPath, out tradCmsPath, out tradAccessPath, out zmisData))
                {
                    resultText = "Tomain.ini unter \"" + SourceDirPath + "\" nicht vorhanden.\r\n";
                }
                else
                {
                    resultText = resultText + CompleteTomainIniPaths(InstallationType.Source, ref tradDataPath, ref tradCmsPath, ref tradAccessPath, zmisData);
                    // resultText is non-blank here only if CompleteTomainIniPaths reported
                    // something, in which case the block below is skipped and no entries are
                    // added.
                    if (!string.IsNullOrWhiteSpace(resultText)) { resultText = resultText + Environment.NewLine; } 
                    if (string.IsNullOrWhiteSpace(resultText))
                    {
                        // Compared without case against the root plus "daten", for example
                        // "\\srv\app\daten" for root "\\srv\app"; an equal path is the standard
                        // folder, which the mandatory tree already covers.
                        if (!string.IsNullOrWhiteSpace(tradDataPath) && !tradDataPath.ToUpper().Equals(Path.Combine(SourceDirPath, "daten").ToUpper()))
                        {
                            if (System.IO.Directory.Exists(tradDataPath))
                            {
                                var dirToCopy = new TreeListNodeFileSystemDir(null, tradDataPath, "", TreeListNodeFileSystemItem.ChildrenLoadMode.LoadTree);
                                dirToCopy.Mandatory = true;
                                TomainDeviantPaths.Add(TomainPathType.DataPath, new TomainDeviantPath(dirToCopy, ""));

                            }
                            else
                            {
                                resultText = resultText + "Der in der Tomain.ini des Quellsystems angegebene Datenpfad \"" + tradDataPath + "\" existiert nicht.\r\n";
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(tradCmsPath) && !tradCmsPath.ToUpper().Equals(Path.Combine(SourceDirPath, "cms").ToUpper()))
                        {
                            if (System.IO.Directory.Exists(tradCmsPath))
                            {

                                var dirToCopy = new TreeListNodeFileSystemDir(null, tradCmsPath, "", TreeListNodeFileSystemItem.ChildrenLoadMode.LoadTree);
                                dirToCopy.Mandatory = true;
                                TomainDeviantPaths.Add(TomainPathType.CMSPath, new TomainDeviantPath(dirToCopy, ""));

                            }
                            else
                            {
                                resultText = resultText + "Der in der Tomain.ini des Quellsystems angegebene CMS-Pfad \"" + tradCmsPath + "\" existiert nicht.\r\n";
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(tradAccessPath) && !tradAccessPath.ToUpper().Equals(Path.Combine(SourceDirPath, "db").ToUpper()))
                        {
                            if (System.IO.Directory.Exists(tradAccessPath))
                            {

                                bool correctPathFound = false;
                                string searchPath = tradAccessPath;
                                // The server folder is accepted when it holds both *.idx and *.dat
                                // files; if either kind is missing there, its dbkanz subfolder is
                                // tried instead. Example: "x\db" without a .dat file leads to
                                // "x\db\dbkanz", which must then hold both kinds, the .idx check
                                // giving the first message and the .dat check the second.
                                if (!Directory.GetFiles(searchPath, "*.idx").Any() || !Directory.GetFiles(searchPath, "*.dat").Any())
                                {
                                    searchPath = Path.Combine(searchPath, "dbkanz");
                                }

                                if (Directory.Exists(searchPath) && Directory.GetFiles(searchPath, "*.idx").Any())
                                {
                                    if (Directory.GetFiles(searchPath, "*.dat").Any())
                                    {
                                        correctPathFound = true;
                                    }
                                    else
                                    {
                                        resultText = resultText + "Unter dem in der Tomain.ini des Quellsystems angegebenen Server-Pfad befindet sich keine .dat-Datei.\r\n";
                                    }
                                }
                                else
                                {
                                    resultText = resultText + "Unter dem in der Tomain.ini des Quellsystems angegebenen Server-Pfad befindet sich keine .idx-Datei.\r\n";
                                }

                                // Only the folder that passed the check, possibly the dbkanz
                                // subfolder, becomes the tree to copy.
                                if (correctPathFound)
                                {
                                    var dirToCopy = new TreeListNodeFileSystemDir(null, searchPath, "", TreeListNodeFileSystemItem.ChildrenLoadMode.LoadTree);
                                    dirToCopy.Mandatory = true;
                                    TomainDeviantPaths.Add(TomainPathType.AccessPath, new TomainDeviantPath(dirToCopy, ""));
                                }

                            }
                            else
                            {
                                resultText = resultText + "Der in der Tomain.ini des Quellsystems angegebene Server-Pfad \"" + tradAccessPath + "\" existiert nicht.\r\n";
                            }
                        }
                    }
                }
            }
            return resultText;
        }

        /// <summary>
        /// Reads the destination tomain.ini and sets the target folder for each outlying path.
        /// Existing entries first lose their destination path. When the source side has no entry of
        /// a kind, a new entry copies the source's standard subfolder to the destination's outlying
        /// folder. It has to run after InitTomainSourcePaths, whose entries it completes; a missing
        /// ini gives a message without a trailing line break.
        /// </summary>
        private string InitTomainDestinationPaths(string databaseSection = "StandardDb")
        {
            string resultText = "";
            if (!String.IsNullOrWhiteSpace(databaseSection))
            {
                string tradDataPath = "", tradCmsPath = "", tradAccessPath = "", zmisData = "";
                if (TomainDeviantPaths != null)
                {
                    foreach (var tp in TomainDeviantPaths)
                        tp.Value.DestinationPath = "";
                }

                if (!TryReadTomainPaths(DestinationDirPath, databaseSection, out tradDataPath, out tradCmsPath, out tradAccessPath, out zmisData))
                {
                    resultText = resultText + "Tomain.ini unter \"" + DestinationDirPath + "\" nicht vorhanden.";
                }
                else
                {
                    resultText = resultText + CompleteTomainIniPaths(InstallationType.Target, ref tradDataPath, ref tradCmsPath, ref tradAccessPath, zmisData);
                    if (!string.IsNullOrWhiteSpace(resultText)) { resultText = resultText + Environment.NewLine; } 

                    if (string.IsNullOrWhiteSpace(resultText))
                    {
                        if (!string.IsNullOrWhiteSpace(tradDataPath) && !tradDataPath.ToUpper().Equals(Path.Combine(DestinationDirPath, "daten").ToUpper()))
                        {
                            if (System.IO.Directory.Exists(tradDataPath))
                            {
                                if (TomainDeviantPaths.ContainsKey(TomainPathType.DataPath))
                                {
                                    TomainDeviantPaths[TomainPathType.DataPath].DestinationPath = tradDataPath;
                                }
                                else
                                {
                                    // Beim Zielsystem haben wir keine DirToCopy, also nehmen wir den des Quellsystems, und das Zielverzeichnis ist der DataPath aus der Destination-Tomain.ini
                                    var dirToCopy = new TreeListNodeFileSystemDir(null, Path.Combine(SourceDirPath, @"daten\"), "", TreeListNodeFileSystemItem.ChildrenLoadMode.LoadTree);
                                    // The tree built here is not marked mandatory, unlike those
                                    // from the source side; MigrateAll copies every outlying tree
                                    // whole regardless, since it passes completeTree.
                                    TomainDeviantPaths.Add(TomainPathType.DataPath, new TomainDeviantPath(dirToCopy, tradDataPath));
                                }
                            }
                            else
                            {
                                resultText = resultText + "Der in der Tomain.ini des Zielsystems angegebene Datenpfad \"" + tradDataPath + "\" existiert nicht.\r\n";
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(tradCmsPath) && !tradCmsPath.ToUpper().Equals(Path.Combine(DestinationDirPath, "cms").ToUpper()))
                        {
                            if (System.IO.Directory.Exists(tradCmsPath))
                            {
                                if (TomainDeviantPaths.ContainsKey(TomainPathType.CMSPath))
                                {
                                    TomainDeviantPaths[TomainPathType.CMSPath].DestinationPath = tradCmsPath;
                                }
                                else
                                {
                                    // Beim Zielsystem haben wir keine DirToCopy, also nehmen wir den des Quellsystems, und das Zielverzeichnis ist der CmsPath aus der Destination-Tomain.ini
                                    var dirToCopy = new TreeListNodeFileSystemDir(null, Path.Combine(SourceDirPath, @"cms\"), "", TreeListNodeFileSystemItem.ChildrenLoadMode.LoadTree);
                                    TomainDeviantPaths.Add(TomainPathType.CMSPath, new TomainDeviantPath(dirToCopy, tradCmsPath));
                                }
                            }
                            else
                            {
                                resultText = resultText + "Der in der Tomain.ini des Zielsystems angegebene CMS-Pfad \"" + tradCmsPath + "\" existiert nicht.\r\n";
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(tradAccessPath) && !tradAccessPath.ToUpper().Equals(Path.Combine(DestinationDirPath, "db").ToUpper()))
                        {
                            if (System.IO.Directory.Exists(tradAccessPath))
                            {
                                if (TomainDeviantPaths.ContainsKey(TomainPathType.AccessPath))
                                {
                                    TomainDeviantPaths[TomainPathType.AccessPath].DestinationPath = tradAccessPath;
                                }
                                else
                                {
                                    // Beim Zielsystem haben wir keine DirToCopy, also nehmen wir den des Quellsystems, und das Zielverzeichnis ist der AccessPath aus der Destination-Tomain.ini
                                    var dirToCopy = new TreeListNodeFileSystemDir(null, Path.Combine(SourceDirPath, @"db\"), "", TreeListNodeFileSystemItem.ChildrenLoadMode.LoadTree);
                                    TomainDeviantPaths.Add(TomainPathType.AccessPath, new TomainDeviantPath(dirToCopy, tradAccessPath));
                                }
                            }
                            else
                            {
                                resultText = resultText + "Der in der Tomain.ini des Zielsystems angegebene Server-Pfad \"" + tradAccessPath + "\" existiert nicht.\r\n";
                            }
                        }
                    }
                }
            }
            return resultText;
        }

        /// <summary>
        /// Replaces the placeholder with the actual folder. Example: "$(ZMISDATA)\CMS" with
        /// "\\srv\dorrinex" gives "\\srv\dorrinex\cms", because the remainder is lowercased.
        /// </summary>
        private string ReplaceZmisdata(string pathContainingZmisdata, string zmisdataValue)
        {
            // Only the lowercase placeholder text is removed, which is why the whole path is
            // lowercased first.
            string returnValue = pathContainingZmisdata.ToLower().Replace(@"$(zmisdata)", "");

            // Leading separators are trimmed so Path.Combine appends the rest instead of taking it
            // as a rooted path and discarding zmisdataValue.
            returnValue = returnValue.TrimStart(new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar });

            returnValue = Path.Combine(zmisdataValue, returnValue);
            return returnValue;
        }

        /// <summary>
        /// Writes the selection back to the plugin settings when the selection tree has been built
        /// and has children. A non-empty selection replaces the stored list, or creates the
        /// setting, and saves the settings; an empty selection clears the stored values, but Save
        /// is not called in that case.
        /// </summary>
        public void SaveSelectedPathsSetting()
        {
            var pathsChanged = false;
            // The backing field is tested directly so that saving does not build the tree from the
            // saved names just to write them back.
            if (_selectedDirList != null && SelectedDirList.Children.Any())
            {

                SelectedNameList = GetSelectedPathsFromTree(SelectedDirList);

                if (SelectedNameList != null && SelectedNameList.Any())
                {
                    if (Settings[Setting_SelectedPaths] == null)
                    {
                        Settings.Add(new PluginSetting(PluginSettingType.List, Setting_SelectedPaths, SelectedNameList));
                    }
                    else
                    {
                        Settings[Setting_SelectedPaths].ClearValues();
                        Settings[Setting_SelectedPaths].AddValueRange(SelectedNameList);
                    }
                    pathsChanged = true;
                }
                else if (Settings[Setting_SelectedPaths] != null)
                {
                    Settings[Setting_SelectedPaths].ClearValues();
                }
            }

            if (pathsChanged)
            {
                Settings.Save();
            }
        }

        #endregion

        #region Copying

        private Stopwatch _stopwatch;

        private DateTime _startTime, _endTime;

        /// <summary>
        /// Stops the shared stopwatch and returns the milliseconds since the last StartWatch, or 0
        /// without a stopwatch; callers send a closing progress message only when a phase took more
        /// than 1000 ms.
        /// </summary>
        private int StopWatch()
        {
            if (_stopwatch != null)
            {
                _stopwatch.Stop();
                return (int)_stopwatch.ElapsedMilliseconds;
            }
            return 0;
        }

        /// <summary>
        /// Restarts timing from zero; SingleFileProgress, the service phase and the portal phase
        /// all share this one stopwatch.
        /// </summary>
        private void StartWatch()
        {
            if (_stopwatch != null)
            {
                _stopwatch.Reset();
                _stopwatch.Start();
            }
        }

        /// <summary>
        /// Rebuilds the selection tree from the saved relative paths under a source root node whose
        /// children are not loaded, so only the saved items and their parent folders appear. Each
        /// path is added as selected; extensionless paths are normalised to one trailing backslash.
        /// Returns null when there is no source root or no saved path.
        /// </summary>
        public TreeListNodeFileSystemDir InitSelectedListFromPaths()
        {
            if (SourceDirPath != null && SelectedNameList != null && SelectedNameList.Any())
            {
                TreeListNodeFileSystemDir tempRoot = new TreeListNodeFileSystemDir(null, SourceDirPath, "", TreeListNodeFileSystemItem.ChildrenLoadMode.None);

                foreach (String path in SelectedNameList)
                {
                    string tempPath = path;
                    if (!Path.HasExtension(tempPath))
                    {
                        tempPath = tempPath.TrimEnd('\\').TrimEnd('/') + @"\";
                    }
                    AddItemByPath(ref tempRoot, tempPath, false, true);
                }

                // Sizes are recomputed once, after all items are in place.
                tempRoot.ReloadSize();
                return tempRoot;
            }
            return null;
        }

        /// <summary>
        /// Reads the software version string from the Master Setup section of setup.ini under the
        /// given root; empty when the file or key is missing.
        /// </summary>
        private String GetStand(string installationPath)
        {
            return WinApi.GetPrivateProfileString("Master Setup", "SW-Stand", "", Path.Combine(installationPath, "setup.ini"));
        }

        /// <summary>
        /// Checks if DORRINEX version on destination is greater or equal to source
        /// and returns 0 if equal, 1 if destination greater, -1 if destination lower, -2 if ERROR
        /// </summary>
        public int CompareTargetToSourceStand()
        {
            // Returns -2 when either string is empty and 0 when both are equal without case.
            // Otherwise the first run of digits in each is split into a month (its first digit)
            // and a year (the rest): a run of "324" gives month 3 and year 24. Years are compared
            // first, then months. A one-digit run leaves the year at 0, and a string without
            // digits leaves both at 0.
            int destMonth = 0, destYear = 0;
            int sourceMonth = 0, sourceYear = 0;

            var destinationStand = GetStand(DestinationDirPath).ToLower();
            var sourceStand = GetStand(SourceDirPath).ToLower();


            if (!string.IsNullOrEmpty(destinationStand) && !string.IsNullOrEmpty(sourceStand))
            {
                if (!destinationStand.ToUpper().Equals(sourceStand.ToUpper()))
                {
                    var regex = new System.Text.RegularExpressions.Regex(@"\d+");
                    var match = regex.Match(destinationStand);
                    if (match != null && match.Length > 0)
                    {
                        Int32.TryParse(match.Value.Substring(0, 1), out destMonth);
                        Int32.TryParse(match.Value.Substring(1), out destYear);
                    }

                    var matchSource = regex.Match(sourceStand);
                    if (matchSource != null && matchSource.Length > 0)
                    {
                        Int32.TryParse(matchSource.Value.Substring(0, 1), out sourceMonth);
                        Int32.TryParse(matchSource.Value.Substring(1), out sourceYear);
                    }

                    if (destYear > sourceYear) { return 1; }
                    if (destYear < sourceYear) { return -1; }
                    if (destMonth > sourceMonth) { return 1; }
                    if (destMonth < sourceMonth) { return -1; }
                }
            }
            else
            {
                return -2;
            }

            return 0;
        }

        /// <summary>
        /// Stops each named service on the host, trying every one even after a failure. Each
        /// failure adds an ErrorMessage; the out list holds the services for which ControlService
        /// reported no problem, including ones already stopped or, locally, not installed. Returns
        /// true only when none failed.
        /// </summary>
        private Boolean StopServices(List<string> serviceNames, HostLoginData data, out List<string> stoppedServices)
        {
            stoppedServices = new List<string>();

            bool result = true;
            string erg = "";
            foreach (string service in serviceNames)
            {
                erg = ControlService(ServiceControl.StopService, service, data);
                if (!string.IsNullOrEmpty(erg))
                {
                    ErrorMessages.Add(new ErrorMessage(ErrorMessage.ErrorPhase.Copy, ErrorMessage.ErrorType.StopService, service, erg, true));
                    result = false;
                }
                else
                {
                    stoppedServices.Add(service);
                }
            }
            return result;
        }

        /// <summary>
        /// Counterpart of StopServices for starting: every service is tried, failures are recorded,
        /// and the out list holds those that reported no problem.
        /// </summary>
        private bool StartServices(List<string> serviceNames, HostLoginData data, out List<string> startedServices)
        {
            startedServices = new List<string>();

            bool result = true;
            string erg = "";
            foreach (string service in serviceNames)
            {
                erg = ControlService(ServiceControl.StartService, service, data);
                if (!string.IsNullOrEmpty(erg))
                {
                    ErrorMessages.Add(new ErrorMessage(ErrorMessage.ErrorPhase.Copy, ErrorMessage.ErrorType.StartService, service, erg, false));
                    result = false;
                }
                else
                {
                    startedServices.Add(service);
                }
            }
            return result;
        }

        public static bool IsLocalPath(string path)
        {
            return AppTools.IsLocalPath(path);
        }

        /// <summary>
        /// Clears errors and the running counters before a validation or copy run. Only a complete
        /// reset also zeroes the file totals; MigrateAll uses a partial one so the totals counted
        /// during validation remain the progress maximum.
        /// </summary>
        private void Reset(bool completeReset)
        {
            ErrorMessages.Clear();

            _currentFilesCopied = 0;
            _fileCurrentPercentCopied = 0;
            _dirCurrentSizeCopied = 0;

            if (completeReset)
            {
                _mandatoryFilesToCopy = 0;
                _selectedFilesToCopy = 0;
            }
        }

        /// <summary>
        /// Runs the checks before copying and collects problems in ErrorMessages, returning true
        /// only if none arose. Steps in order: rebuild TomainDeviantPaths from the source and then
        /// the destination tomain.ini, check that the main process is not running on destination
        /// and source, then count files and check free space. Progress texts go to the worker with
        /// -1 as the percentage.
        /// </summary>
        public bool Validate(ref BackgroundWorker copyWorker)
        {
            CopyWorker = copyWorker;
            Reset(true);

            ProgressEventArgs validateArgs = new ProgressEventArgs(ProgressEventArgs.ProgressBarType.None, ProgressEventArgs.ProgressType.Update, 0, 0, "", "");

            if (CopyWorker != null)
            {
                validateArgs.InfoText = "Validierung...";
                CopyWorker.ReportProgress(-1, validateArgs);
            }

            // A new empty table is needed because the Init methods only add entries, and the
            // source has to be read first so the destination step can attach its target folders to
            // the source's entries.
            TomainDeviantPaths = new Dictionary<TomainPathType, TomainDeviantPath>();
            var returnText = InitTomainSourcePaths(DatabaseSection);
            if (!string.IsNullOrWhiteSpace(returnText))
            {
                ErrorMessages.Add(new ErrorMessage(ErrorMessage.ErrorPhase.Validate, ErrorMessage.ErrorType.TomainIni, DatabaseSection + " Quellsystem", returnText, false));
            }

            returnText = InitTomainDestinationPaths(DatabaseSection);
            if (!string.IsNullOrWhiteSpace(returnText))
            {
                ErrorMessages.Add(new ErrorMessage(ErrorMessage.ErrorPhase.Validate, ErrorMessage.ErrorType.TomainIni, DatabaseSection + " Zielsystem", returnText, false));
            }

            if (CopyWorker != null)
            {
                validateArgs.InfoText = "Überprüfen ob DORRINEX auf dem Zielrechner gestartet ist.";
                CopyWorker.ReportProgress(-1, validateArgs);
            }
            // A failed WMI check returns false with a message in returnText; that message is
            // recorded too, so a host that cannot be checked still counts as an error.
            if (IsProcessRunning("dorrinex", DestinationLoginData, out returnText))
            {
                ErrorMessages.Add(new ErrorMessage(ErrorMessage.ErrorPhase.Validate, ErrorMessage.ErrorType.DorrinexSoftware, "dorrinex.exe", "Die DORRINEX-Software ist auf dem Zielcomputer gestartet. Sie muss zuerst beendet werden bevor die Daten kopiert werden können.", false));
            }
            else if (!string.IsNullOrEmpty(returnText))
            {
                ErrorMessages.Add(new ErrorMessage(ErrorMessage.ErrorPhase.Validate, ErrorMessage.ErrorType.DorrinexSoftware, "dorrinex.exe", returnText, false));
            }

            if (IsProcessRunning("dorrinex", SourceLoginData, out returnText))
            {
                ErrorMessages.Add(new ErrorMessage(ErrorMessage.ErrorPhase.Validate, ErrorMessage.ErrorType.DorrinexSoftware, "dorrinex.exe", "Die DORRINEX-Software ist auf dem Quellcomputer gestartet. Sie muss zuerst beendet werden bevor die Daten kopiert werden können.", true));
            }
            else if (!string.IsNullOrEmpty(returnText))
            {
                ErrorMessages.Add(new ErrorMessage(ErrorMessage.ErrorPhase.Validate, ErrorMessage.ErrorType.DorrinexSoftware, "dorrinex.exe", returnText, true));
            }

            if (CopyWorker != null)
            {
                validateArgs.InfoText = "Datengröße berechnen und freien Speicher überprüfen.";
                CopyWorker.ReportProgress(-1, validateArgs);
            }
            // Counting includes the outlying trees just rebuilt, so this has to come after the
            // tomain.ini steps.
            returnText = SetFileCountAndSize();
            if (!string.IsNullOrEmpty(returnText))
            {
                this.ErrorMessages.Add(new ErrorMessage(ErrorMessage.ErrorPhase.Validate, ErrorMessage.ErrorType.FreeSpace, DestinationDirPath, returnText, false));
            }

            if (CopyWorker != null)
            {
                validateArgs.InfoText = string.Format("Überprüfung abgeschlossen.{0}", ErrorMessages.Count > 0 ? "Es sind Fehler vorhanden, welche den Kopiervorgang möglicherweise verhindern." : "");
                CopyWorker.ReportProgress(-1, validateArgs);
            }

            return ErrorMessages.Count == 0;
        }

        /// <summary>
        /// Recomputes sizes and file counts from the mandatory tree, the outlying source trees and
        /// the selection, then checks the destination's free space. Returns a message when space is
        /// short, otherwise an empty string.
        /// </summary>
        public string SetFileCountAndSize()
        {
            string result = "";

            // Mandatory and selected sizes are recomputed from the trees each time.
            _mandatoryDirSizeToCopy = (ulong) Math.Round(MandatoryDirList.Size);

            if (SelectedDirList != null)
            {
                _selectedDirSizeToCopy = (ulong)Math.Round(SelectedDirList.GetSelectedSize());
            }

            _mandatoryFilesToCopy = GetFileCount(MandatoryDirList, false);

            if (TomainDeviantPaths != null)
            {
                foreach (var tp in TomainDeviantPaths)
                {
                    if (tp.Value.DirToCopy != null)
                    {
                        _mandatoryFilesToCopy += GetFileCount(tp.Value.DirToCopy, false);
                    }
                }
            }

            if (SelectedDirList != null)
            {
                _selectedFilesToCopy = GetFileCount(_selectedDirList, true);
            }

            ulong freeBytesAvailable;
            ulong totalNumberOfBytes;
            ulong totalNumberOfFreeBytes;
            // GetDiskFreeSpaceEx reports bytes, and dividing by 1024 means the comparison and the
            // message treat DirSizeToCopy as kilobytes. Example: 2,097,152 free bytes give 2048,
            // so a need of 3000 produces the message.
            WinApi.GetDiskFreeSpaceEx(DestinationDirPath, out freeBytesAvailable, out totalNumberOfBytes, out totalNumberOfFreeBytes);

            if (DirSizeToCopy > freeBytesAvailable / 1024)
            {
                result = string.Format("Es werden {0} Kilobytes benötigt, auf dem Ziellaufwerk sind aber nur noch {1} Kilobytes Speicher frei.", DirSizeToCopy, freeBytesAvailable / 1024);
            }

            return result;
        }

        /// <summary>
        /// Method checks if object to be counted in the selected tree list
        /// </summary>
        private bool AllowFileCount(TreeListNodeFileSystemDir dirToCount, TreeListNodeFileSystemDir countedList)
        {
            bool result = true;
            TreeListNodeFileSystemDir parentDir = countedList;
            foreach (TreeListNodeFileSystemDir child in parentDir.Children)
            {
                if (result)
                {
                    if (child.FullName.ToUpper().Equals(dirToCount.FullName))
                    {
                        result = false;
                        break;
                    }

                    parentDir = child;
                    result = AllowFileCount(dirToCount, parentDir);
                }
            }
            return result;
        }

        /// <summary>
        /// Counts files in a tree, skipping blacklisted items. With onlySelected, a node marked
        /// false is skipped with everything under it, a partly selected folder (null) is entered,
        /// and a file counts only when marked true; without it, every file counts. Example: files a
        /// (true) and b (false) plus a partly selected subfolder holding one checked file give 2.
        /// </summary>
        public ulong GetFileCount(TreeListNodeFileSystemDir dir, bool onlySelected)
        {
            ulong tempCount = 0;
            if (dir != null)
            {
                if (onlySelected && dir.Selected == false)
                {
                    return 0;
                }

                // Alle Unterordner durchsuchen
                foreach (var child in dir.Children)
                {
                    // Ggf. Inhalte ignorieren die nicht kopiert werden sollen/dürfen
                    if (onlySelected && child.Selected == false)
                    {
                        continue;
                    }

                    // A backslash is appended to a folder's relative path before the blacklist
                    // lookup, matching the form of the folder entries; files are looked up as they
                    // stand.
                    if (child is TreeListNodeFileSystemDir && !BlackList.Contains(child.RelativePath + @"\"))
                    {
                        tempCount = tempCount + GetFileCount((child as TreeListNodeFileSystemDir), onlySelected);
                    }
                    else if (child is TreeListNodeFileSystemFile && !BlackList.Contains(child.RelativePath))
                    {
                        if (!onlySelected || child.Selected == true)
                        {
                            tempCount++;
                        }
                    }
                }
            }
            return tempCount;
        }

        /// <summary>
        /// Probes WMI access to the host's root\cimv2 namespace by running a process query, passing
        /// the login's credentials whenever a user name is set. Any exception decides the outcome:
        /// UnauthorizedAccessException means Denied, everything else Unavailable.
        /// </summary>
        public RemoteAccessResult CheckRemoteConnection(HostLoginData loginData)
        {
            var result = RemoteAccessResult.Aborted;
            try
            {
                ManagementScope scope;
                ObjectQuery query = new ObjectQuery("Select * from Win32_Process");

                if (!string.IsNullOrEmpty(loginData.Username))
                {
                    ConnectionOptions option = new ConnectionOptions();
                    option.Username = loginData.Username;
                    option.Password = loginData.Password;
                    scope = new ManagementScope(string.Format("\\\\{0}\\root\\cimv2", loginData.Host), option);
                }
                else
                {
                    scope = new ManagementScope(string.Format("\\\\{0}\\root\\cimv2", loginData.Host));
                }

                using (var searcher = new ManagementObjectSearcher(scope, query))
                {
                    // The query results are not read; reaching the next line without an exception
                    // is the success test.
                    searcher.Get();
                    result = RemoteAccessResult.Successful;
                }
            }
            catch(Exception e) 
            {
                if (e is UnauthorizedAccessException)
                {
                    result = RemoteAccessResult.Denied;
                }
                else
                {
                    result = RemoteAccessResult.Unavailable;
                }
            }

            return result;
        }

        /// <summary>
        /// Escapes a value for a single-quoted WQL literal: each backslash is doubled and each
        /// quote prefixed with a backslash, so a'b becomes a\'b and c:\x becomes c:\\x.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Checks via WMI whether a process with the given name is running on the host.
        /// </summary>
        /// <returns>true or false</returns>
        public bool IsProcessRunning(string procName, HostLoginData loginData, out string error)
        {
            // Returns false with an empty error for null login data. WMI refuses user credentials
            // on a local connection, so they are passed only for a remote host with a user name.
            // On any exception the result is false and error explains that the check could not be
            // made.
            error = "";
            bool result = false;
            if (loginData != null)
            {
                try
                {
                    ManagementScope scope;
                    // The name is matched in full with ".exe" appended, so procName "app" finds
                    // only app.exe.
                    var query = new ObjectQuery(string.Format("Select * from Win32_Process WHERE Name = '{0}.exe'", EscapeWql(procName)));

                    if (!loginData.IsLocal && !string.IsNullOrWhiteSpace(loginData.Username))
                    {
                        ConnectionOptions option = new ConnectionOptions();
                        option.Username = loginData.Username;
                        option.Password = loginData.Password;
                        scope = new ManagementScope(string.Format("\\\\{0}\\root\\cimv2", loginData.Host), option);
                    }
                    else
                    {
                        scope = new ManagementScope(string.Format("\\\\{0}\\root\\cimv2", loginData.Host));
                    }


                    using (var searcher = new ManagementObjectSearcher(scope, query))
                    {
                        if (searcher.Get().Count > 0)
                            result = true;
                    }
                }
                catch (Exception)
                {
                    error = "Es kann nicht überprüft werden, ob die DORRINEX Software auf dem Rechner \"" + loginData.Host + "\" gestartet ist. Überprüfen Sie bitte die Logindaten und Berechtigungen.";
                }
            }
            return result;
        }

        /// <summary>
        /// Ends every process of that name on the host and returns an empty string on success.
        /// Locally the process list is compared by name without extension, ignoring case; remotely
        /// WMI's Terminate method is called on each matching Win32_Process. The first exception
        /// stops the loop and returns a message, leaving later matches running.
        /// </summary>
        private String TerminateProcess(string procName, HostLoginData loginData)
        {
            string result = "";
            try
            {
                if (loginData.IsLocal)
                {
                    foreach (var proc in Process.GetProcesses(loginData.Host))
                    {
                        if (proc.ProcessName.Equals(procName, StringComparison.OrdinalIgnoreCase))
                        {
                            proc.Kill();
                        }
                    }
                }
                else
                {
                    ManagementScope scope;
                    if (!string.IsNullOrWhiteSpace(loginData.Username))
                    {
                        ConnectionOptions option = new ConnectionOptions();
                        option.Username = loginData.Username;
                        option.Password = loginData.Password;
                        scope = new ManagementScope(string.Format("\\\\{0}\\root\\cimv2", loginData.Host), option);

                    }
                    else
                    {
                        scope = new ManagementScope(string.Format("\\\\{0}\\root\\cimv2", loginData.Host));
                    }


                    var query = new ObjectQuery(string.Format("SELECT * from Win32_Process WHERE Name = '{0}.exe'", EscapeWql(procName)));

                    using (var searcher = new ManagementObjectSearcher(scope, query))
                    {                        
                        foreach (ManagementObject process in searcher.Get())
                        {
                            process.InvokeMethod("Terminate", null);
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = "Fehler beim Beenden des Prozesses \"" + procName + "\". Überprüfen Sie bitte die Login-Daten und Zugangsrechte oder beenden den Prozess manuell.";
            }

            return result;
        }

        /// <summary>
        /// Scans the local machine's services for names starting with the prefix checked below and
        /// adds one entry per match to _serviceNames: the service name, a colon and the service
        /// value from the servers\ptserver section of the ini named after "-config " in its command
        /// line, with quotes removed. Example: a command line ending in -config "c:\p\srv.cfg"
        /// reads the ini c:\p\srv.cfg.
        /// </summary>
        public void GetAllFoServices()
        {
            using (ManagementClass mc = new ManagementClass("Win32_Service"))
            {
                foreach (ManagementObject mo in mc.GetInstances())
                {
                    if (mo.GetPropertyValue("Name").ToString().StartsWith("FastObjects"))
                    {
                        string path = mo.GetPropertyValue("PathName").ToString().Split(new string[] { "-config " }, StringSplitOptions.None)[1].Replace("\"", "");
                        string serviceName = WinApi.GetPrivateProfileString("servers\\ptserver", "service", "", path);
                        _serviceNames.Add(mo["Name"].ToString() + ":" + serviceName);
                    }
                }
            }
        }

        /// <summary>
        /// Starts or stops one service and waits for the target state, at most ServiceTimeout.
        /// Returns an empty string on success, otherwise a message. A local host uses
        /// ServiceController; a remote host uses WMI.
        /// </summary>
        private String ControlService(ServiceControl method, String serviceName, HostLoginData loginData)
        {
            // An empty return means the service reached the state, was already in it, or, on a
            // local host, is not installed.
            String returnCode = "";
            if (loginData.IsLocal)
            {
                try
                {
                    // PTSERVER. Useges specific service name including the app instance number at the end
                    ServiceController lookupServiceController = null;
                    // Services with this prefix carry an instance suffix in their name, so the
                    // first installed service whose name starts with the given text is used; any
                    // other name is opened as given on this machine.
                    if (serviceName.ToLower().StartsWith("fastobjects"))
                    {
                        lookupServiceController = ServiceController.GetServices().FirstOrDefault(x => x.ServiceName.StartsWith(serviceName, StringComparison.OrdinalIgnoreCase));
                    }

                    if (lookupServiceController == null)
                    {
                        lookupServiceController = new ServiceController(serviceName, Environment.MachineName);
                    }

                    if (method == ServiceControl.StartService)
                    {
                        if (lookupServiceController.Status != ServiceControllerStatus.Running)
                        {
                            lookupServiceController.Start();
                            // WaitForStatus throws when the timeout passes, and the general catch
                            // below turns that into a message.
                            lookupServiceController.WaitForStatus(ServiceControllerStatus.Running, ServiceTimeout);
                        }
                    }
                    else
                    {
                        if (lookupServiceController.Status != ServiceControllerStatus.Stopped)
                        {
                            lookupServiceController.Stop();
                            lookupServiceController.WaitForStatus(ServiceControllerStatus.Stopped, ServiceTimeout);
                        }
                    }
                    lookupServiceController.Dispose();
                }
                catch (InvalidOperationException exc) when ((exc.InnerException as Win32Exception)?.NativeErrorCode == 1060)
                {
                    // We need to continue if a service does not exist (ERROR_SERVICE_DOES_NOT_EXIST)!
                }
                catch (Exception exc)
                {
                    returnCode = "Fehler beim Beenden des Dienstes \"" + serviceName + "\": " + exc.Message;
                }
            }
            else
            {
                try
                {
                    string cmdToInvoke = method == ServiceControl.StartService ? "StartService" : "StopService";
                    bool control = false;
                    var returnValue = Convert.ToUInt32(0);
                    ManagementScope msc;

                    if (!string.IsNullOrWhiteSpace(loginData.Username))
                    {
                        ConnectionOptions option = new ConnectionOptions();
                        option.Password = loginData.Password;
                        option.Username = loginData.Username;
                        msc = new ManagementScope(string.Format("\\\\{0}\\root\\cimv2", loginData.Host), option);
                    }
                    else
                    {
                        msc = new ManagementScope(string.Format("\\\\{0}\\root\\cimv2", loginData.Host));
                    }

                    // Connecting explicitly makes connection and login failures surface here,
                    // where the catch names the host.
                    msc.Connect();

                    // LIKE with a trailing % matches every service whose display name starts with
                    // the given text, so one entry can control several services, each checked on
                    // its own.
                    var query = new ObjectQuery(string.Format("SELECT * FROM Win32_Service WHERE Displayname LIKE '{0}%'", EscapeWql(serviceName)));

                    var searcher = new ManagementObjectSearcher(msc, query);
                    var searchCollection = searcher.Get();
                    if (searchCollection.Count > 0)
                    {
                        foreach (ManagementObject serviceObject in searchCollection)
                        {
                            var actState = serviceObject.Properties["State"].Value.ToString();
                            bool controlService = false;
                            if (method == ServiceControl.StartService)
                            {
                                if (actState != "Running")
                                    controlService = true;
                            }
                            else
                            {
                                if (actState != "Stopped")
                                    controlService = true;
                            }

                            if (controlService)
                            {
                                control = true;
                                // Only the last invocation's return value is kept; a nonzero code
                                // sets returnCode, and a later service in the same loop can
                                // replace that message.
                                returnValue = Convert.ToUInt32(serviceObject.InvokeMethod(cmdToInvoke, null));

                                if (returnValue != 0)
                                {
                                    switch (returnValue)
                                    {
                                        case 1:
                                            returnCode = "Methode wird nicht unterstützt.";
                                            break;
                                        case 2:
                                            returnCode = "Zugriff verweigert.";
                                            break;
                                        case 3:
                                            returnCode = "Andere, abhängige Dienste werden noch ausgeführt.";
                                            break;
                                        case 7:
                                            returnCode = "Zeitüberschreitung.";
                                            break;
                                        case 9:
                                            returnCode = "Pfad zur Ausführungsdatei, mit welcher der Dienst gestartet wurde, nicht gefunden.";
                                            break;
                                        case 19:
                                            returnCode = "Es läuft schon ein Dienst mit demselben Namen";
                                            break;
                                        default:
                                            returnCode = "Unbekannter Fehler " + returnValue.ToString();
                                            break;
                                    }
                                    returnCode = "Dienst \"" + serviceName + "\": " + returnCode;
                                }
                            }
                        }

                        // Waits only when a control command was actually sent and its last return
                        // value was 0, until every matched service is in the state or the time is up.
                        if (control && returnValue == 0)
                        {
                            bool controlExecuted = false;
                            DateTime waitEnd = DateTime.Now + ServiceTimeout;

                            // Auf Ausführung warten
                            while (!controlExecuted && DateTime.Now < waitEnd)
                            {
                                // The search is re-run so the states are fresh; with a 30-second
                                // timeout and a one-second sleep this checks about thirty times
                                // before giving up.
                                searchCollection = searcher.Get();
                                if (searchCollection.Count > 0)
                                {
                                    controlExecuted = true;
                                    foreach (ManagementObject serviceObject in searchCollection)
                                    {
                                        var actState = serviceObject.Properties["State"].Value.ToString();
                                        if (method == ServiceControl.StartService)
                                        {
                                            if (actState != "Running")
                                                controlExecuted = false;
                                        }
                                        else
                                        {
                                            if (actState != "Stopped")
                                                controlExecuted = false;
                                        }
                                    }
                                }
                                System.Threading.Thread.Sleep(1000);
                            }
                            if (!controlExecuted)
                                returnCode = "Dienst \"" + serviceName + "\": Zeitüberschreitung.";
                        }
                    }
                    else
                    {
                        // Unlike the local branch, a remote service that is not found is reported
                        // as a failure.
                        returnCode = "Dienst nicht gefunden.";
                    }
                    return returnCode;
                }
                catch (Exception ex)
                {
                    returnCode = "Fehler beim Beenden des Dienstes \"" + serviceName + "\". Verbindung mit " + loginData.Host + " ist fehlgeschlagen. Prüfen Sie Ihre Benutzerdaten oder Administratorrechte. \"" + ex.Message + "\"";
                }
            }

            return returnCode;
        }

        /// <summary>
        /// Backs up the portal login settings through the old installation's config into a zip in
        /// zipPath, named from "OneClick Zugangsdaten" plus a day, month, year and time stamp, then
        /// restores that zip through the new installation's config. Both config files and, when
        /// zipPath is given, its folder must exist; otherwise a message is returned and nothing is
        /// migrated. Exceptions from either step become a message.
        /// </summary>
        private String MigratePortalData(String oldConfigFilePath, String zipPath, String newConfigFilePath)
        {
            string result = "";

            if (!File.Exists(oldConfigFilePath))
                result = "Es existiert keine DORRINEX Applikationskonfigurationsdatei unter: " + oldConfigFilePath + Environment.NewLine;
            if (!File.Exists(newConfigFilePath))
                result = result + "Es existiert keine DORRINEX Applikationskonfigurationsdatei unter: " + newConfigFilePath + Environment.NewLine;
            if (!string.IsNullOrWhiteSpace(zipPath) && !Directory.Exists(zipPath))
                result = "Das Verzeichnis \"" + zipPath + "\" existiert nicht.";

            if (string.IsNullOrWhiteSpace(result))
            {
                string zipFile = Path.Combine(zipPath, string.Format("OneClick Zugangsdaten{0}.zip", DateTime.Now.ToString("ddMMyy-Hmmss")));
                try
                {
                    LmgBo lmgBo = new LmgBo(oldConfigFilePath);
                    lmgBo.BackupAllLmgSettings(zipFile, true, false);

                    LmgBo lmgBo2 = new LmgBo(newConfigFilePath);
                    lmgBo2.RestoreAllLmgSettings(zipFile);
                }
                catch (Exception e)
                {
                    result = "Fehler beim Speichern und wiederherstellen der OneClick Logindaten: \"" + e.Message + "\"";
                }
            }


            return result;
        }

        /// <summary>
        /// Builds the mandatory tree under a source root node whose children are not loaded. It
        /// adds the fixed mandatory items and each standard main folder, except those for which
        /// TomainDeviantPaths holds a source tree, since MigrateAll copies that tree separately to
        /// its own target. Items are marked mandatory and unselected; selection does not matter
        /// because this tree is copied whole.
        /// </summary>
        public TreeListNodeFileSystemDir InitMandatoryList()
        {
            TreeListNodeFileSystemDir tempMandatoryNode = new TreeListNodeFileSystemDir(null, SourceDirPath, "", TreeListNodeFileSystemItem.ChildrenLoadMode.None);

            foreach (String path in MandatoryNameList)
            {
                AddItemByPath(ref tempMandatoryNode, path, true, false);
            }

            foreach (var path in MandatoryToMainPaths)
            {
                bool deviant = false;
                if (TomainDeviantPaths != null && TomainDeviantPaths.ContainsKey(path.Key) && TomainDeviantPaths[path.Key].DirToCopy != null)
                {
                    deviant = true;
                }
                if (!deviant)
                {
                    AddItemByPath(ref tempMandatoryNode, path.Value, true, false);
                }
            }

            tempMandatoryNode.ReloadSize();
            return tempMandatoryNode;
        }

        /// <summary>
        /// Inserts one relative path, a folder if it ends in a backslash and a file otherwise,
        /// under parent, creating or reusing the folder nodes in between. The parent itself becomes
        /// false when the item is unselected and null (partly selected) otherwise, and in-between
        /// folders take Mandatory and Selected from the node above them. Example: "daten\sdn\x\"
        /// under root R pushes R\daten\sdn and R\daten, pops them top-down to create or reuse
        /// "daten" and "sdn", then adds "x" with its whole subtree loaded.
        /// </summary>
        private static void AddItemByPath(ref TreeListNodeFileSystemDir parent, string relativePath, bool mandatory, bool selected)
        {
            TreeListNodeFileSystemDir tempDir = parent;

            // Mindestanzeigeauswahlwoete setzen
            parent.Selected = selected == false ? false : (bool?)null;

            String rootPath = parent.FullName;

            TreeListNodeFileSystemItem automaticSelection = null;

            // Aufsteigende Hierarchie rekursiv aufbauen
            DirectoryInfo parentDirInfo = null;
            Stack<DirectoryInfo> parentDirStack = new Stack<DirectoryInfo>();
            // The walk starts at the folder's parent, or at the file's directory, so the item
            // itself is never pushed and is added separately at the end.
            if (relativePath.EndsWith(@"\"))
            {
                var di = new DirectoryInfo(Path.Combine(rootPath, relativePath));
                parentDirInfo = di.Parent;
            }
            else
            {
                var fi = new FileInfo(Path.Combine(rootPath, relativePath));
                parentDirInfo = fi.Directory;
            }
            // Wenn kein Elternordner mehr vorhanden ist oder der Elternordner gleich dem gewählten Root-Ordner ist, ist die Schleife beendet.
            while (parentDirInfo != null && AppTools.NormalizePathUpper(parentDirInfo.FullName) != AppTools.NormalizePathUpper(rootPath))
            {
                parentDirStack.Push(parentDirInfo);
                parentDirInfo = parentDirInfo.Parent;
            }

            // Alle hierarchischen Zwischenordner abklappern und Struktur bis zum gewünschten Ordner aufblähen.
            while (parentDirStack.Count > 0)
            {
                DirectoryInfo pDirInfo = parentDirStack.Pop();
                var tempFolder = new TreeListNodeFileSystemDir(tempDir, true, pDirInfo.Name, parent.Root, TreeListNodeFileSystemItem.GetRelativePath(parent.Root, pDirInfo.FullName), "Dateiordner", tempDir.Mandatory, tempDir.Selected, 0);
                // Folders already present are matched by full name without case and reused, with
                // their flags overwritten, so paths sharing ancestors end up in one branch.
                var existentFolderNode = tempDir.Children.FirstOrDefault(x => x.FullName.ToUpper().Equals(tempFolder.FullName.ToUpper()));

                if (existentFolderNode != null && existentFolderNode is TreeListNodeFileSystemDir)
                {
                    tempFolder = (TreeListNodeFileSystemDir) existentFolderNode;
                    tempFolder.Mandatory = tempDir.Mandatory;
                    tempFolder.Selected = tempDir.Selected;
                }
                else
                {
                    tempDir.Children.Add(tempFolder);
                }

                if (automaticSelection == null)
                    automaticSelection = tempFolder;
                // Nächster einzusetzender Schleifendurchgang bekommt den vorher erstellten Ordner als Eltern zugewiesen.
                // Endeffekt: Der Ordner in der Liste ganz unten ist der Elternordner des neu zu erstellenden
                tempDir = tempFolder;
            }

            if (relativePath.EndsWith(@"\"))
            {
                // Letzten Ordner in den bisherigen Ordnerbaum einsetzen
                var fullFolder = new TreeListNodeFileSystemDir(tempDir, tempDir.Root, relativePath, TreeListNodeFileSystemItem.ChildrenLoadMode.LoadTree);
                tempDir.Children.Add(fullFolder);
                fullFolder.Mandatory = mandatory;
                fullFolder.Selected = selected;
            }
            else
            {
                var fi = new TreeListNodeFileSystemFile(tempDir, tempDir.Root, relativePath);
                fi.Mandatory = mandatory;
                fi.Selected = selected;
                // Artikel selbst auswählen
                tempDir.Children.Add(fi);
            }
        }

        /// <summary>
        /// For the source side, asks the current UNC connection for its state and, when
        /// NetUseGetInfo reports a nonzero value, replaces it with a new connection to the source
        /// root using the stored user, domain and password, returning whether that worked. The
        /// destination side and a zero state return true without doing anything.
        /// </summary>
        private Boolean ReconnectUncAccess(InstallationType sourceOrDest)
        {
            if (sourceOrDest == InstallationType.Source)
            {
                int isNet;
                SourceLoginData.UncAccess.NetUseGetInfo(out isNet);
                if (isNet != 0)
                {
                    SourceLoginData.UncAccess.Dispose();
                    SourceLoginData.UncAccess = new UNCAccessWithCredentials();
                    return SourceLoginData.UncAccess.NetUseWithCredentials(SourceDirPath, SourceLoginData.Username, SourceLoginData.Domain, SourceLoginData.Password);
                }
            }
            return true;
        }

        /// <summary>
        /// Stops and then restarts every listed service on the source host, discarding the messages
        /// ControlService returns.
        /// </summary>
        public void TestServiceConn()
        {
            foreach (var s in _serviceNames)
            {
                ControlService(ServiceControl.StopService, s, SourceLoginData);
                ControlService(ServiceControl.StartService, s, SourceLoginData);
            }
        }

        /// <summary>
        /// Runs one migration and returns true only if ErrorMessages ends up empty, so even errors
        /// that allowed the run to continue make it false. Phases: source reachability, optional
        /// stop of the process and services, mandatory tree, selection, outlying trees, restart of
        /// stopped services, portal data, final report and log. After a failed or cancelled phase
        /// no further copying happens, but once services have been stopped the restart step always
        /// runs.
        /// </summary>
        public bool MigrateAll(bool retryNotCopiedFiles, ref BackgroundWorker copyWorker)
        {
            // Create new log
            LogfileType logFileType = LogfileType.File;
            if (EMailActivated)
            {
                logFileType |= LogfileType.Mail;
            }

            ErrorInfo logInfo = null;
            // A new writer for each run; a problem creating it is recorded as an error after Reset
            // instead of being shown.
            _fileWriter = Application.Instance.LogfileProvider.CreateNewLogfileWriter(MigrationBO.LogFolderName, logFileType, ref logInfo, LogfileContentType.WithTimestamp);

            CopyWorker = copyWorker;

            bool completeSuccess = true;
            
            String errorText = "";

            bool migratePortalData = true;
            // Read before Reset clears ErrorMessages: a retry repeats the portal step only if the
            // previous run left a portal-data error.
            if (retryNotCopiedFiles)
            {
                migratePortalData = ErrorMessages.Where(err => err.Phase == ErrorMessage.ErrorPhase.Copy && err.Type == ErrorMessage.ErrorType.PortalData).Any();
            }

            Reset(false);
            if (logInfo != null)
            {
                ErrorMessages.Add(new ErrorMessage(ErrorMessage.ErrorPhase.Copy, ErrorMessage.ErrorType.EmtError, "", logInfo.Message, true));
            }

            int isNet;
            if (SourceLoginData.UncAccess != null)
            {
                SourceLoginData.UncAccess.NetUseGetInfo(out isNet);
            }

            ProgressEventArgs cwobject = new ProgressEventArgs(ProgressEventArgs.ProgressBarType.DetailBar, ProgressEventArgs.ProgressType.Init, 0, 100, "", "");

            cwobject.InfoText = "Kopiervorgang wird initialisiert.";
            if (CopyWorker != null)
            {
                if (CopyWorker.CancellationPending)
                    return false;
                CopyWorker.ReportProgress(0, cwobject);
            }

            // Only the source is probed. Denied or Unavailable ends the run here, before any
            // service has been stopped, so nothing needs restarting; the other results leave
            // errorText empty and the run goes on.
            var checkRemoteAccess = CheckRemoteConnection(SourceLoginData);
            switch (checkRemoteAccess)
            {
                case RemoteAccessResult.Denied:
                    errorText = string.Format("Kein Zugriff auf den Quellrechner \"{0}\". Um die DORRINEX Software und Dienste überprüfen zu können, geben Sie bitte die Zugangsdaten an.", SourceLoginData.Host);
                    break;
                case RemoteAccessResult.Unavailable:
                    errorText = string.Format("Der Quellrechner \"{0}\" ist nicht erreichbar oder existiert nicht. Bitte überprüfen Sie den Quellpfad. Nochmals versuchen?", SourceLoginData.Host);
                    break;
            }
            if (!String.IsNullOrWhiteSpace(errorText))
            {
                this.ErrorMessages.Add(new ErrorMessage(ErrorMessage.ErrorPhase.Copy, ErrorMessage.ErrorType.RemoteLogin, "", errorText, false));
                return false;
            }

            if (StopDorrinexServices)
            {
                cwobject.Type = ProgressEventArgs.ProgressType.Update;
                cwobject.InfoText = "DORRINEX und Dienste beenden";
                if (CopyWorker != null)
                {
                    if (CopyWorker.CancellationPending)
                        return false;
                    StartWatch();
                    CopyWorker.ReportProgress(0, cwobject);
                }

                // The destination is handled before the source, both when ending the main process
                // and when stopping services.
                if (IsProcessRunning("dorrinex", DestinationLoginData, out errorText))
                {
                    errorText = TerminateProcess("dorrinex", DestinationLoginData);
                    if (!string.IsNullOrEmpty(errorText))
                    {
                        this.ErrorMessages.Add(new ErrorMessage(ErrorMessage.ErrorPhase.Copy, ErrorMessage.ErrorType.DorrinexSoftware, "dorrinex.exe auf Zielrechner", errorText, false));
                    }
                    else
                    {
                        _fileWriter.WriteLine("DORRINEX auf Zielrechner beendet.");
                    }
                }
                if (IsProcessRunning("dorrinex", SourceLoginData, out errorText))
                {
                    errorText = TerminateProcess("dorrinex", SourceLoginData);
                    if (!string.IsNullOrEmpty(errorText))
                    {
                        this.ErrorMessages.Add(new ErrorMessage(ErrorMessage.ErrorPhase.Copy, ErrorMessage.ErrorType.DorrinexSoftware, "dorrinex.exe auf Quellrechner", errorText, true));
                    }
                    else
                    {
                        _fileWriter.WriteLine("DORRINEX auf Quellrechner beendet.");
                    }
                }

                List<string> stopped = new List<string>();
                // Each host's StoppedServices receives only the services for which stopping
                // reported no problem, and the restart step later works from these lists.
                StopServices(_serviceNames, DestinationLoginData, out stopped);
                DestinationLoginData.StoppedServices.AddRange(stopped);

                stopped = new List<string>();
                StopServices(_serviceNames, SourceLoginData, out stopped);
                SourceLoginData.StoppedServices.AddRange(stopped);


                // Copying goes ahead only if no recorded error has CanContinue false; a pending
                // cancellation also blocks it.
                completeSuccess = !ErrorMessages.Where(err => err.CanContinue == false).Any();

                if (CopyWorker != null)
                {
                    if (CopyWorker.CancellationPending)
                    {
                        completeSuccess = false;
                        cwobject.InfoText = _cancelMessage;
                        CopyWorker.ReportProgress(0, cwobject);
                    }
                    // The closing message for this phase is sent only when it took more than a
                    // second.
                    if (StopWatch() > 1000)
                    {
                        cwobject.CurrentCount = 100;
                        cwobject.InfoText = "Dienste beendet.";
                        cwobject.Type = ProgressEventArgs.ProgressType.Update;
                        CopyWorker.ReportProgress(0, cwobject);
                    }
                }
            }

            if (completeSuccess)
            {
                _fileWriter.WriteLine("Dienste beendet.");
                if (CopyWorker != null)
                {
                    cwobject.BarType = ProgressEventArgs.ProgressBarType.MainBar;
                    cwobject.Type = ProgressEventArgs.ProgressType.Init;
                    cwobject.CurrentCount = _currentFilesCopied;
                    cwobject.MaxCount = FilesToCopy;
                    cwobject.InfoText = "Kopiervorgang gestartet.";
                    CopyWorker.ReportProgress(-1, cwobject);
                }
                // Next the mandatory tree is copied whole (completeTree) to the destination root,
                // with files already flagged Copied skipped on a retry.
                _fileWriter.WriteLine(@"----------- Start des Kopiervorgangs -------------");

                // Pflichtdateien kopieren
                CopyFiles(MandatoryDirList, DestinationDirPath, retryNotCopiedFiles, true);

                // A cancel during the mandatory copy skips the selection and the outlying folders,
                // but not the service restart further down.
                if (CopyWorker != null && CopyWorker.CancellationPending)
                {
                    completeSuccess = false;
                    cwobject.BarType = ProgressEventArgs.ProgressBarType.DetailBar;
                    cwobject.Type = ProgressEventArgs.ProgressType.Update;
                    cwobject.InfoText = _cancelMessage;
                    CopyWorker.ReportProgress(-1, cwobject);
                }

                // Restliche Dateien kopieren wenn die Pflichtdateien kopiert wurden
                if (completeSuccess)
                {
                    // The selection is copied according to its own tri-state marks, since
                    // completeTree stays false.
                    if (SelectedDirList != null)
                    {
                        CopyFiles(SelectedDirList, DestinationDirPath, retryNotCopiedFiles);
                    }

                    if (CopyWorker != null && CopyWorker.CancellationPending)
                    {
                        completeSuccess = false;
                        cwobject.BarType = ProgressEventArgs.ProgressBarType.DetailBar;
                        cwobject.Type = ProgressEventArgs.ProgressType.Update;
                        cwobject.InfoText = _cancelMessage;
                        CopyWorker.ReportProgress(-1, cwobject);
                    }

                    // copy deviant toMain directories
                    if (TomainDeviantPaths != null && TomainDeviantPaths.Count > 0)
                    {
                        foreach (var tp in TomainDeviantPaths)
                        {
                            // A deviant tree goes to the path named in the destination tomain.ini.
                            // Without one it goes to the standard folder of that path under the
                            // destination root, for example "daten\" for DataPath.
                            CopyFiles(tp.Value.DirToCopy, !string.IsNullOrWhiteSpace(tp.Value.DestinationPath) ? tp.Value.DestinationPath : Path.Combine(DestinationDirPath, MandatoryToMainPaths[tp.Key]), retryNotCopiedFiles, true);
                        }
                    }

                    if (CopyWorker != null)
                    {
                        cwobject.BarType = ProgressEventArgs.ProgressBarType.MainBar;
                        cwobject.CurrentCount = _currentFilesCopied;
                        cwobject.MaxCount = FilesToCopy;
                        cwobject.Type = ProgressEventArgs.ProgressType.Update;
                        cwobject.InfoText = string.Format("Kopiervorgang {0}abgeschlossen.", ErrorMessages.Count > 0 ? "mit Fehlern " : "");
                        _fileWriter.WriteLine("Kopiervorgang abgeschlossen, insgesamt kopierte Dateien: " + _currentFilesCopied.ToString());
                        CopyWorker.ReportProgress(-1, cwobject);
                    }
                }
            }

            if (CopyWorker != null)
            {
                cwobject.CurrentCount = 0;
                cwobject.MaxCount = 100;
                cwobject.Type = ProgressEventArgs.ProgressType.Update;
                cwobject.BarType = ProgressEventArgs.ProgressBarType.DetailBar;
                cwobject.InfoText = "Gestoppte Dienste wieder starten.";
                CopyWorker.ReportProgress(-1, cwobject);
            }

            #region Dienste starten

            List<string> startedServices = new List<string>();
            // Runs whether or not copying succeeded. Afterwards each host's StoppedServices holds
            // the services that started in this call.
            if (DestinationLoginData.StoppedServices.Count > 0)
            {
                StartServices(DestinationLoginData.StoppedServices, DestinationLoginData, out startedServices);
                DestinationLoginData.StoppedServices.Clear();
                DestinationLoginData.StoppedServices.AddRange(startedServices);

                _fileWriter.WriteLine("Dienste auf Zielrechner gestartet.");
            }

            if (SourceLoginData.StoppedServices.Count > 0)
            {
                startedServices = new List<string>();
                StartServices(SourceLoginData.StoppedServices, SourceLoginData, out startedServices);
                SourceLoginData.StoppedServices.Clear();
                SourceLoginData.StoppedServices.AddRange(startedServices);

                _fileWriter.WriteLine("Dienste auf Quellrechner gestartet.");
            }

            #endregion

            #region Portaldaten migrieren

            if (completeSuccess && migratePortalData)
            {
                if (CopyWorker != null)
                {
                    StartWatch();
                    cwobject.Type = ProgressEventArgs.ProgressType.Init;
                    cwobject.InfoText = "OneClick Logindaten migrieren.";
                    CopyWorker.ReportProgress(0, cwobject);
                }

                // The zip of portal settings goes to daten\lmq under the destination root or, for
                // a local destination, to lmq under the data path the helper returns when it is
                // not blank.
                string zipPath = Path.Combine(DestinationDirPath, @"daten\lmq");
                if (AppTools.IsLocalPath(DestinationDirPath))
                {
                    var portalPath = AppTools.GetDatapathUnc();
                    if (!String.IsNullOrWhiteSpace(portalPath))
                        zipPath = Path.Combine(portalPath, "lmq");
                }

                // The config files are looked up directly under each installation root.
                errorText = MigratePortalData(Path.Combine(SourceDirPath, @"dorrinex.exe.config"),
                                                     zipPath,
                                                     Path.Combine(DestinationDirPath, @"dorrinex.exe.config"));
                if (!string.IsNullOrEmpty(errorText))
                {
                    this.ErrorMessages.Add(new ErrorMessage(ErrorMessage.ErrorPhase.Copy, ErrorMessage.ErrorType.PortalData, "OneClick Logindaten", errorText, true));
                }
                else
                {
                    _fileWriter.WriteLine("Portaldaten migriert.");
                }

                if (CopyWorker != null)
                {
                    if (StopWatch() > 1000)
                    {
                        cwobject.CurrentCount = 100;
                        cwobject.Type = ProgressEventArgs.ProgressType.Update;
                        CopyWorker.ReportProgress(100, cwobject);
                    }
                    if (CopyWorker.CancellationPending)
                    {
                        completeSuccess = false;
                        cwobject.InfoText = _cancelMessage;
                        CopyWorker.ReportProgress(0, cwobject);
                    }
                }
            }

            #endregion

            if (CopyWorker != null)
            {

                cwobject.InfoText = "Abgeschlossen.";
                cwobject.CurrentCount = 100;
                cwobject.MaxCount = 100;
                CopyWorker.ReportProgress(-1, cwobject);
            }

            if (CopyWorker != null)
            {

                cwobject.CurrentCount = 100;
                cwobject.MaxCount = 100;
                cwobject.CurrentItem = "-";
                CopyWorker.ReportProgress(-1, cwobject);

                cwobject.BarType = ProgressEventArgs.ProgressBarType.MainBar;
                cwobject.Type = ProgressEventArgs.ProgressType.Done;
                cwobject.CurrentCount = _currentFilesCopied;
                cwobject.MaxCount = FilesToCopy;
                // The final text gets " mit Fehlern." when any error was recorded, and a line
                // about the user's cancellation when one is pending, with a full stop added first
                // if no error text was there.
                string computed = (ErrorMessages.Any()) ? " mit Fehlern." : "";
                if (CopyWorker.CancellationPending)
                {
                    computed += (String.IsNullOrEmpty(computed) ? "." : "") + Environment.NewLine + "Abbruch des Benutzers.";
                }
                cwobject.InfoText = string.Format("Abgeschlossen{0}", computed);
                CopyWorker.ReportProgress(-1, cwobject);
            }

            // The log lists every collected error and is saved with the Error level when any
            // exist, otherwise with None.
            var errorLevel = ResultInfo.ErrorLevel.None;
            _fileWriter.WriteLine("Abgeschlossen" + (ErrorMessages.Any() ? " mit folgenden Fehlern: " : "."));
            if (ErrorMessages.Any())
            {
                errorLevel = ResultInfo.ErrorLevel.Error;
                foreach (var err in ErrorMessages)
                {
                    _fileWriter.WriteLine(err.Name + ": " + err.Message);
                }
            }

            _fileWriter.Save(new ResultInfo("", "", errorLevel, 0));

            return (!ErrorMessages.Any());
        }

        /// <summary>
        /// Clears the Copied flag on every file of a tree, recursively, so a later run with
        /// onlyNotCopied copies them all again.
        /// </summary>
        private void ResetCopiedFiles(TreeListNodeFileSystemDir dir)
        {
            foreach (var child in dir.Children)
            {
                if (child is TreeListNodeFileSystemFile)
                {
                    ((TreeListNodeFileSystemFile)child).Copied = false;
                }
                else
                {
                    ResetCopiedFiles((TreeListNodeFileSystemDir)child);
                }

            }
        }

        /// <summary>
        /// Kopiervorgang der ausgewählten Dateien.
        /// </summary>
        private int CopyFiles(TreeListNodeFileSystemDir dir, string destinationRoot, bool onlyNotCopied, bool completeTree = false)
        {
            // Copies a tree's children to destinationRoot combined with each child's relative path
            // and returns the number of files copied in this folder and below. A folder marked
            // false is skipped unless completeTree, and completeTree copies everything not
            // blacklisted. With onlyNotCopied, files already flagged Copied are skipped. Failures
            // become ErrorMessages instead of exceptions.
            int copied = 0;
            bool result = true;
            if (dir != null)
            {
                if (dir.Selected == false && !completeTree)
                {
                    return 0;
                }

                String currentRelativePath = "";
                // Alle Unterordner durchsuchen
                foreach (var child in dir.Children)
                {
                    String destinationPath = null;
                    currentRelativePath = child.RelativePath;
                    if (child is TreeListNodeFileSystemDir && !currentRelativePath.EndsWith(@"\"))
                    {
                        currentRelativePath = currentRelativePath + @"\";
                    }

                    // Blacklisted items, matched by relative path with a trailing backslash for
                    // folders, are neither copied nor entered.
                    if (!BlackList.Contains(currentRelativePath))
                    {
                        // true or null (partly selected) lets a child through. The destination
                        // path is lowercased, so root "\\srv\app" and "Daten\X.txt" give
                        // "\\srv\app\daten\x.txt".
                        if (child.Selected != false || completeTree)
                        {
                            // Zieldatei ermitteln
                            destinationPath = (Path.Combine(destinationRoot, currentRelativePath)).ToLower();

                            if (child is TreeListNodeFileSystemDir)
                            {
                                #region zu behandelnde Ordner ermitteln und entsprechend den Zielordner anpassen
                                // For a mandatory folder, the first segment of its relative path
                                // is parsed as a TomainPathType name, ignoring case. If that type
                                // has an entry without a source tree, the folder's destination
                                // moves under the entry's DestinationPath with the segment
                                // removed, so "cmspath\sub\" goes to DestinationPath\sub\.
                                if (child.Mandatory)
                                {
                                    if (TomainDeviantPaths != null && TomainDeviantPaths.Count > 0)
                                    {
                                        var type = TomainPathType.None;
                                        string path = child.Name;
                                        if (!string.IsNullOrWhiteSpace(child.RelativePath))
                                        {
                                            string[] pathSplitted = child.RelativePath.Split('\\');
                                            if (pathSplitted.Length > 1)
                                            {
                                                path = pathSplitted[0];
                                            }
                                        }
                                        if (Enum.TryParse(path, true, out type))
                                        {
                                            if (!path.EndsWith(@"\"))
                                                path = path + @"\";
                                            if (TomainDeviantPaths.ContainsKey(type) && TomainDeviantPaths[type].DirToCopy == null)
                                            {
                                                string tempRelPath = currentRelativePath.Replace(path, "");
                                                destinationPath = !string.IsNullOrWhiteSpace(tempRelPath) ? Path.Combine(TomainDeviantPaths[type].DestinationPath, tempRelPath).ToLower() : TomainDeviantPaths[type].DestinationPath;
                                            }
                                        }
                                    }
                                }
                                #endregion

                                // A folder that is not writable, or that cannot be created, is
                                // skipped with everything under it and one error entry.
                                if (AppTools.IsDirectoryWritable(destinationPath))
                                {
                                    try
                                    {
                                        if (!Directory.Exists(destinationPath))
                                        {
                                            Directory.CreateDirectory(destinationPath);
                                        }

                                        // The recursion passes the original destinationRoot; each
                                        // child computes its own destination from it and its own
                                        // relative path.
                                        int copiedInFolder = CopyFiles(child as TreeListNodeFileSystemDir, destinationRoot, onlyNotCopied, completeTree);

                                        // Only folders whose relative path contains no backslash
                                        // get a log line with their file count.
                                        if (child.RelativePath.Count(x => x == '\\') == 0)
                                            _fileWriter.WriteLine("Ordner kopiert: " + child.FullName + ", Anzahl Dateien: " + copiedInFolder.ToString());

                                        copied = copied + copiedInFolder;
                                    }
                                    catch (UnauthorizedAccessException e)
                                    {
                                        ErrorMessages.Add(new ErrorMessage(ErrorMessage.ErrorPhase.Copy, ErrorMessage.ErrorType.SkippedFile, destinationPath, "Ordner kann nicht angelegt werden: \"" + e.Message + "\"", false));
                                    }
                                }
                                else
                                {
                                    ErrorMessages.Add(new ErrorMessage(ErrorMessage.ErrorPhase.Copy, ErrorMessage.ErrorType.SkippedFile, destinationPath, "Ordner ist schreibgeschützt.", false));
                                }

                            }
                            else
                            {
                                if (child.Selected == true || completeTree)
                                {
                                    // Datei kopieren
                                    if (!onlyNotCopied || !((TreeListNodeFileSystemFile)child).Copied)
                                    {
                                        // Without Overwrite, an existing target is kept and the
                                        // copy takes the first free numbered name. Example: with
                                        // report.txt and report(1).txt present, the file goes to
                                        // report(2).txt. The extension is removed by replacing it
                                        // in the name; for a name without extension the replaced
                                        // text is a space instead.
                                        if (File.Exists(destinationPath) && Overwrite == false)
                                        {
                                            FileInfo fi = new FileInfo(destinationPath);
                                            string extensionSplitter = " ";
                                            if (!string.IsNullOrWhiteSpace(fi.Extension))
                                                extensionSplitter = fi.Extension;
                                            int fileNoCount = 0;
                                            while (File.Exists(Path.Combine(fi.DirectoryName, fi.Name.Replace(extensionSplitter, "") + (fileNoCount > 0 ? "(" + fileNoCount.ToString() + ")" : "") + fi.Extension)))
                                            {
                                                fileNoCount++;
                                            }
                                            destinationPath = Path.Combine(fi.DirectoryName, fi.Name.Replace(extensionSplitter, "") + (fileNoCount > 0 ? "(" + fileNoCount.ToString() + ")" : "") + fi.Extension);
                                        }

                                        try
                                        {
                                            _fileCurrentPercentCopied = 0;
                                            _fileWriter.WriteLine("Datei kopieren: " + child.FullName);
                                            StartWatch();

                                            // SingleFileProgress is called back during the copy
                                            // and can cancel it. Only after a successful copy is
                                            // the file flagged Copied and counted, and its size
                                            // added to the copied total.
                                            FileRoutines.CopyFile(new FileInfo(child.FullName), new FileInfo(destinationPath), CopyFileOptions.None, SingleFileProgress);

                                            ((TreeListNodeFileSystemFile)child).Copied = true;
                                            _dirCurrentSizeCopied = _dirCurrentSizeCopied + (ulong)Math.Round(child.Size);
                                            _currentFilesCopied++;
                                            copied++;
                                        }
                                        catch (IOException e)
                                        {
                                            // A native code of 1235 in the inner Win32 exception
                                            // ends this folder's loop, as does a pending cancel
                                            // below; every IO failure is recorded with the file
                                            // name and both messages.
                                            System.ComponentModel.Win32Exception w32ex = e.InnerException as System.ComponentModel.Win32Exception;
                                            if (w32ex != null)
                                            {
                                                if (w32ex.NativeErrorCode == 1235)
                                                {
                                                    result = false;
                                                }
                                            }
                                            this.ErrorMessages.Add(new ErrorMessage(ErrorMessage.ErrorPhase.Copy, ErrorMessage.ErrorType.SkippedFile, child.FullName, e.Message + (e.InnerException != null ? " " + e.InnerException.Message : ""), true));
                                        }
                                        catch (Exception e)
                                        {
                                            this.ErrorMessages.Add(new ErrorMessage(ErrorMessage.ErrorPhase.Copy, ErrorMessage.ErrorType.SkippedFile, child.FullName, "Unerwarteter Fehler: \"" + e.Message + "\"", true));
                                        }

                                        if (CopyWorker != null)
                                        {
                                            // A progress report with the overall file counts
                                            // follows every file attempt, whether it succeeded or
                                            // not.
                                            CopyWorker.ReportProgress(-1, new ProgressEventArgs(ProgressEventArgs.ProgressBarType.MainBar, ProgressEventArgs.ProgressType.Update, _currentFilesCopied, FilesToCopy, "Dateien kopieren...", child.RelativePath));

                                            if (CopyWorker.CancellationPending)
                                            {
                                                CopyWorker.ReportProgress(-1, new ProgressEventArgs(ProgressEventArgs.ProgressBarType.MainBar, ProgressEventArgs.ProgressType.Update, _currentFilesCopied, FilesToCopy, _cancelMessage, ""));
                                                result = false;
                                            }
                                        }

                                        // break ends only this folder's loop; the caller's loop
                                        // carries on with its next child.
                                        if (!result)
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return copied;
        }

        /// <summary>
        /// Copy callback for one file. The percentage is transferred bytes over one hundredth of
        /// the file size, so 2,500 of 10,000 bytes gives 25. A report goes to the detail bar only
        /// when the percentage has risen and either the file is complete or more than a second has
        /// passed, and the stopwatch is restarted unless the file is done. A pending cancel returns
        /// Cancel, which aborts the copy.
        /// </summary>
        private CopyFileCallbackAction SingleFileProgress(FileInfo source, FileInfo destination, object state, long totalFileSize, long totalBytesTransferred)
        {
            CopyFileCallbackAction copyAction = CopyFileCallbackAction.Continue;
            int currentProgressValue = (int)Math.Round(totalBytesTransferred / (totalFileSize / 100.0));

            var progressType = ProgressEventArgs.ProgressType.Update;
            // The first callback, with nothing transferred yet, is tagged Init so the detail bar
            // starts over for the new file.
            if (totalBytesTransferred == 0)
                progressType = ProgressEventArgs.ProgressType.Init;

            if (CopyWorker != null)
            {
                if (currentProgressValue > _fileCurrentPercentCopied)
                {
                    if (totalBytesTransferred == totalFileSize || _stopwatch.ElapsedMilliseconds > 1000)
                    {
                        StopWatch();

                        if (totalBytesTransferred != totalFileSize)
                        {
                            StartWatch();
                        }

                        CopyWorker.ReportProgress(currentProgressValue,
                                                 new ProgressEventArgs(ProgressEventArgs.ProgressBarType.DetailBar,
                                                                        progressType,
                                                                        (ulong)(totalBytesTransferred / (totalFileSize / 100.0)),
                                                                        100,
                                                                        "Dateien kopieren...",
                                                                        source.Name));
                    }
                }

                if (CopyWorker.CancellationPending)
                {
                    copyAction = CopyFileCallbackAction.Cancel;
                }
            }

            // Stored after every callback, reported or not, so the rise test compares with the
            // value of the previous callback.
            _fileCurrentPercentCopied = currentProgressValue;

            return copyAction;
        }

        #endregion

        #endregion
    }
}
