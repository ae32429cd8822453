/*
 * Reads scheduler, update-server, wiki and SDN settings from setup.cfg in a root folder and writes
 * a setup.cfg into a target folder shaped by the installation mode. The constructor reads the
 * values once. SaveFile first makes sure the target file exists, by copying the source or creating
 * an empty file, and then overwrites selected keys. Stationary mode writes a separate-server
 * layout with the loaded SDN and wiki values, while every other mode writes a single-machine
 * layout based on the local machine name.
 */
using System.IO;
using Dorrinex.EnterpriseManager.Foundation.Framework;
using Dorrinex.EnterpriseManager.Foundation.Framework.Tools;

namespace Dorrinex.EnterpriseManager.Plugins.AutoInstallation
{
    public class SetupCfgData
    {
        private string _sourceFilePath = "";
        /// <summary>
        /// Fixed at construction; SaveFile uses it to choose between copying and creating the file
        /// and to pick the layout it writes.
        /// </summary>
        private PluginUserControl.InstallationMode _mode;

        public string SchedulerName { get; set; }
        public string SchedulerPort { get; set; }
        public bool InstallLocal { get; set; }
        public string WikiHost { get; set; }
        public string WikiPort { get; set; }
        public string SdnHost { get; set; }
        public string SdnPort { get; set; }
        public bool SourceExists
        {
            get { return !string.IsNullOrWhiteSpace(_sourceFilePath) && File.Exists(_sourceFilePath); }
        }

        public SetupCfgData(string rootFilePath, PluginUserControl.InstallationMode installationMode)
        {
            _mode = installationMode;
            if (!string.IsNullOrEmpty(rootFilePath))
            {
                _sourceFilePath = Path.Combine(rootFilePath, "setup.cfg");
                if (File.Exists(_sourceFilePath))
                {
                    var installMode = WinApi.GetPrivateProfileString("ZMiS Setup", "InstallMode", "", _sourceFilePath);
                    // Scheduler values and InstallLocal are loaded only when InstallMode is not
                    // "single" in any casing; otherwise they stay null or false.
                    if (!installMode.ToLower().Equals("single"))
                    {
                        SchedulerName = WinApi.GetPrivateProfileString("ZMiS Setup", "Scheduler Host", "", _sourceFilePath);
                        SchedulerPort = WinApi.GetPrivateProfileString("ZMiS Setup", "Scheduler Port", "", _sourceFilePath);
                        // The default for a missing Update Server key comes from the global GUI
                        // mode, not from _mode: 1 when it is Stationary, otherwise 0.
                        InstallLocal = WinApi.GetPrivateProfileInt("ZMiS Setup", "Update Server", MainUserControl.GuiMode == PluginUserControl.InstallationMode.Stationary ? 1 : 0, _sourceFilePath) == 1;
                    }
                    WikiHost = WinApi.GetPrivateProfileString("WikiHilfe", "Host", "", _sourceFilePath);
                    // Ports are read only when a host is set, so without a host the port stays
                    // null.
                    if (!string.IsNullOrEmpty(WikiHost))
                    {
                        WikiPort = WinApi.GetPrivateProfileString("WikiHilfe", "Port", "", _sourceFilePath);
                    }
                    SdnHost = WinApi.GetPrivateProfileString("SDN", "Web Host", "", _sourceFilePath);
                    if (!string.IsNullOrEmpty(SdnHost))
                    {
                        SdnPort = WinApi.GetPrivateProfileString("SDN", "Web Port", "", _sourceFilePath);
                    }
                }
            }
        }

        /// <summary>
        /// Returns an errorText if save does not succeed, otherwise NULL or empty if no errors occured.
        /// </summary>
        /// <param name="copyOrCreateTo"></param>
        /// <returns></returns>
        public string SaveFile(string copyOrCreateTo)
        {
            string errorText = "";
            // A blank target returns an empty string with no error text.
            if (!string.IsNullOrWhiteSpace(copyOrCreateTo))
            {
                try
                {
                    var uncDestination = AppTools.GetUNCFromPath(copyOrCreateTo);
                    if (!string.IsNullOrEmpty(uncDestination))
                    {
                        copyOrCreateTo = uncDestination;
                    }
                    copyOrCreateTo = Path.Combine(copyOrCreateTo, "setup.cfg");
                    if (!File.Exists(copyOrCreateTo))
                    {
                        if (!Directory.Exists(Path.GetDirectoryName(copyOrCreateTo)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(copyOrCreateTo));
                        }
                        // In Mobile mode, without a source path, or when source and target are the
                        // same path, an empty file is created instead of a copy.
                        if (_mode != PluginUserControl.InstallationMode.Mobile && !string.IsNullOrWhiteSpace(_sourceFilePath) && _sourceFilePath.NormalizePathUpper(false) != copyOrCreateTo.NormalizePathUpper(false))
                        {
                            // If the source path is set but its file is missing, File.Copy throws;
                            // the message is recorded, but since no target exists it is then
                            // replaced by the "cannot be created" text at the end.
                            File.Copy(_sourceFilePath, copyOrCreateTo);
                        }
                        else
                        {
                            File.Create(copyOrCreateTo).Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    errorText = $"Setup.cfg kann nicht geschrieben werden. Grund: \"{ex.Message}\"";
                }
                if (File.Exists(copyOrCreateTo))
                {
                    // An existing target keeps its other content; only the keys below are
                    // overwritten.
                    WinApi.WritePrivateProfileString("ZMiS Setup", "Scheduler Server", "0", copyOrCreateTo);
                    // Mobile always writes 0 for Update Server; the other modes write
                    // InstallLocal.
                    WinApi.WritePrivateProfileString("ZMiS Setup", "Update Server", _mode == PluginUserControl.InstallationMode.Mobile ? "0" : InstallLocal ? "1" : "0", copyOrCreateTo);
                    if (_mode == PluginUserControl.InstallationMode.Stationary)
                    {
                        WinApi.WritePrivateProfileString("ZMiS Setup", "InstallMode", "SEPARAT", copyOrCreateTo);
                        if (!string.IsNullOrEmpty(SdnHost))
                        {
                            // A null key removes the whole SDN section first, so only the three
                            // entries written next remain in it.
                            WinApi.WritePrivateProfileString("SDN", null, null, copyOrCreateTo);
                            WinApi.WritePrivateProfileString("SDN", "Web Host", SdnHost, copyOrCreateTo);
                            WinApi.WritePrivateProfileString("SDN", "Web Port", SdnPort, copyOrCreateTo);
                            WinApi.WritePrivateProfileString("SDN", "InstallMode", "SEPARAT", copyOrCreateTo);
                        }
                        // Wiki values are written only when a host was loaded; an empty host
                        // leaves any wiki entries already in the target untouched.
                        if (!string.IsNullOrEmpty(WikiHost))
                        {
                            WinApi.WritePrivateProfileString("WikiHilfe", "Host", WikiHost, copyOrCreateTo);
                            WinApi.WritePrivateProfileString("WikiHilfe", "Port", WikiPort, copyOrCreateTo);
                        }
                    }
                    else
                    {
                        WinApi.WritePrivateProfileString("ZMiS Setup", "InstallMode", "SINGLE", copyOrCreateTo);
                        // The machine name serves both as the IP-Address value and as the default
                        // wiki host.
                        string machineName = System.Environment.MachineName;
                        WinApi.WritePrivateProfileString("ZMiS Setup", "IP-Address", machineName, copyOrCreateTo);
                        // These defaults apply only when the key is missing or empty, so values
                        // already in the target, such as a copied wiki host, are kept.
                        if (string.IsNullOrEmpty(WinApi.GetPrivateProfileString("ZMiS Setup", "WikiHilfe", "", copyOrCreateTo)))
                        {
                            WinApi.WritePrivateProfileString("ZMiS Setup", "WikiHilfe", "1", copyOrCreateTo);
                        }
                        if (string.IsNullOrEmpty(WinApi.GetPrivateProfileString("WikiHilfe", "Host", "", copyOrCreateTo)))
                        {
                            WinApi.WritePrivateProfileString("WikiHilfe", "Host", machineName, copyOrCreateTo);
                            // Port 8110 is written together with the host only when no host was
                            // present, overwriting any port that existed without one.
                            WinApi.WritePrivateProfileString("WikiHilfe", "Port", "8110", copyOrCreateTo);
                        }
                    }
                }
                else
                {
                    errorText = $"Setup.cfg kann unter \"{copyOrCreateTo}\" nicht angelegt werden.";
                }
            }
            return errorText;
        }
    }
}
