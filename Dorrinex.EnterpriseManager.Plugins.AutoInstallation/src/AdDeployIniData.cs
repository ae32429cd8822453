/*
 * Loads the deployment\addeploy.ini settings under a main installation config folder into editable
 * properties and writes them back according to the installation mode. The constructor fixes the
 * source path and reads all four values once, so SaveFile works from whatever the properties hold
 * at that point. SaveFile refuses to run when the source file is missing. In Mobile mode it
 * prepares a destination copy and writes to both files; in Stationary mode only the source is
 * updated.
 */
using System.IO;
using Dorrinex.EnterpriseManager.Foundation.Framework;
using Dorrinex.EnterpriseManager.Foundation.Framework.Tools;

namespace Dorrinex.EnterpriseManager.Plugins.AutoInstallation
{
    public class AdDeployIniData
    {
        private string _filePath = "";
        private const string Section_Options = "Options";
        private const string Section_Deployment = "Deployment";
        /// <summary>
        /// Set at construction and consulted both for the RemoteUpdates default and for which
        /// branch SaveFile takes.
        /// </summary>
        private PluginUserControl.InstallationMode Mode { get; set; }
        
        /// <summary>
        /// Set once in the constructor and not refreshed if the file later appears or disappears;
        /// SaveFile checks the file again itself.
        /// </summary>
        public bool SourceExists { get; set; }

        public string DeploymentFolder { get; set; }
        public bool DeploymentActivated { get; set; }
        public string MasterFolder { get; set; }
        public bool RemoteUpdates { get; set; }

        public AdDeployIniData(string mainInstallationConfigPath, PluginUserControl.InstallationMode mode)
        {
            Mode = mode;
            var uncConfigPath = AppTools.GetUNCFromPath(_filePath);
            if (!string.IsNullOrEmpty(uncConfigPath))
            {
                _filePath = uncConfigPath;
            }
            // Example: "C:\Cfg" gives "C:\Cfg\deployment\addeploy.ini", and this same path is the
            // one SaveFile later writes to.
            _filePath = Path.Combine(mainInstallationConfigPath, @"deployment\addeploy.ini");
            SourceExists = File.Exists(_filePath);

            DeploymentFolder = DllImport.GetIniEinstellung(Section_Deployment, "DeploymentFolder", "", _filePath);
            // The Deployment key sits in the Options section and defaults to 1, so a missing file
            // or key counts as activated.
            DeploymentActivated = WinApi.GetPrivateProfileInt(Section_Options, Section_Deployment, 1, _filePath) == 1;
            // The default for a missing key depends on the mode: Mobile reads as enabled, any
            // other mode as disabled.
            RemoteUpdates = DllImport.GetIniWert(Section_Options, "RemoteUpdates", Mode == PluginUserControl.InstallationMode.Mobile ? 1 : 0, _filePath) == 1;
            MasterFolder = DllImport.GetIniEinstellung(Section_Deployment, "MasterFolder", "", _filePath);
        }

        /// <summary>
        /// Reads only MasterFolder without building an instance; it maps the config path to UNC
        /// first and returns an empty string when the file is absent.
        /// </summary>
        public static string GetMasterFolder(string configPath)
        {
            string masterFolder = "";
            string uncConfigPath = configPath;
            var uncConfig = AppTools.GetUNCFromPath(uncConfigPath);
            if (!string.IsNullOrEmpty(uncConfig))
            {
                uncConfigPath = uncConfig;
            }
            uncConfigPath = Path.Combine(uncConfigPath, @"deployment\addeploy.ini");
            if (File.Exists(uncConfigPath))
            {
                masterFolder = DllImport.GetIniEinstellung(Section_Deployment, "MasterFolder", "", uncConfigPath);
            }
            return masterFolder;
        }

        /// <summary>
        /// Returns an errorText if save does not succeed, otherwise NULL or empty if no errors occured.
        /// Manages:  deploymentactivated, deploymentFolder, the masterfolder, remoteUpdates
        /// </summary>
        /// <param name="destinationConfigPath"></param>
        /// <param name="mainInstallationPath"></param>
        /// <returns></returns>
        public string SaveFile(string destinationConfigPath, string mainInstallationPath)
        {
            string errorText = "";
            if (File.Exists(_filePath))
            {
                if (Mode == PluginUserControl.InstallationMode.Mobile)
                {
                    // When the destination has a UNC form that form is used; otherwise the path
                    // stays as given.
                    var uncDestinationPath = AppTools.GetUNCFromPath(destinationConfigPath);
                    if (!string.IsNullOrEmpty(uncDestinationPath))
                    {
                        destinationConfigPath = uncDestinationPath;
                    }
                    destinationConfigPath = Path.Combine(destinationConfigPath, @"deployment\addeploy.ini");
                    if (!string.IsNullOrWhiteSpace(destinationConfigPath))
                    {
                        try
                        {
                            // An empty destination file, and its folder if needed, is created only
                            // when none exists; an existing file keeps its other keys because only
                            // single entries are written below.
                            if (!File.Exists(destinationConfigPath))
                            {
                                if (!Directory.Exists(Path.GetDirectoryName(destinationConfigPath)))
                                {
                                    Directory.CreateDirectory(Path.GetDirectoryName(destinationConfigPath));
                                }
                                File.Create(destinationConfigPath).Close();
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // The failure is reported but does not stop the method; the write
                            // block below runs only if the file exists anyway.
                            errorText = $"addeploy.ini kann nicht geschrieben werden. Grund: \"{ex.Message}\"";
                        }
                        if (File.Exists(destinationConfigPath) && (Mode == PluginUserControl.InstallationMode.Mobile))
                        {
                            DllImport.SetIniEinstellung(Section_Deployment, "MasterFolder", MasterFolder, destinationConfigPath);
                            // RemoteUpdates is always written as 1 to the destination, whatever
                            // the property holds.
                            DllImport.SetIniEinstellung(Section_Options, "RemoteUpdates", "1", destinationConfigPath);
                            DllImport.SetIniEinstellung(Section_Options, Section_Deployment, DeploymentActivated ? "1" : "0", destinationConfigPath);
                            // The activation flag is also written back to the source so both files
                            // agree; DeploymentFolder is not written in this mode.
                            DllImport.SetIniEinstellung(Section_Options, Section_Deployment, DeploymentActivated ? "1" : "0", _filePath);
                        }
                    }
                }
                else if (Mode == PluginUserControl.InstallationMode.Stationary)
                {
                    // Stationary mode touches only the source file, leaving MasterFolder and
                    // RemoteUpdates as they are.
                    DllImport.SetIniEinstellung(Section_Options, Section_Deployment, DeploymentActivated ? "1" : "0", _filePath);
                    DllImport.SetIniEinstellung(Section_Deployment, "DeploymentFolder", DeploymentFolder, _filePath);
                }
            }
            else
            {
                errorText = $"Die Quelldatei unter \"{_filePath}\" existiert nicht.";
            }
            return errorText;
        }
    }
}
