/*
 * Reads the download folder and auto-install flag from internet-assistent\isetup.ini under a root
 * folder and writes them into a copy of that file at another location. The constructor can modify
 * the source file, because an empty DownloadDir is filled in with "Download" there. SaveFile
 * copies the source to the target only when the target does not exist yet, then overwrites the two
 * keys, storing the download folder relative to the target when it lies beneath it. Nothing is
 * written when the global GUI mode is Mobile.
 */
using System.IO;
using Dorrinex.EnterpriseManager.Foundation.Framework;
using Dorrinex.EnterpriseManager.Foundation.Framework.Tools;

namespace Dorrinex.EnterpriseManager.Plugins.AutoInstallation
{
    public class ISetupIniData
    {
        /// <summary>
        /// Stays empty when the constructor gets no root, which makes SourceExists false and skips
        /// the copy in SaveFile.
        /// </summary>
        private string _sourceFilePath = "";
        public string UpdateServerDownloadDir { get; set; }
        public bool InstallAuto { get; set; }
        public bool SourceExists { get { return !string.IsNullOrWhiteSpace(_sourceFilePath) && File.Exists(_sourceFilePath); } }

        public ISetupIniData(string rootFilePath)
        {
            if (!string.IsNullOrEmpty(rootFilePath))
            {
               _sourceFilePath = Path.Combine(rootFilePath, @"internet-assistent\isetup.ini");
                if (File.Exists(_sourceFilePath))
                {
                    string downloadDir = WinApi.GetPrivateProfileString("CONNECTION SETTINGS", "DownloadDir", "", _sourceFilePath);
                    if (string.IsNullOrEmpty(downloadDir))
                    {
                        // The key is empty here, so this sets it to "Download" and writes that
                        // default back into the source file.
                        downloadDir += "Download";
                        WinApi.WritePrivateProfileString("CONNECTION SETTINGS", "DownloadDir", downloadDir, _sourceFilePath);
                    }

                    if (!Path.IsPathRooted(downloadDir))
                    {
                        // A relative value is resolved against the folder holding isetup.ini, e.g.
                        // root C:\R with "Download" gives C:\R\internet-assistent\Download.
                        UpdateServerDownloadDir = Path.Combine(Path.GetDirectoryName(_sourceFilePath), downloadDir);
                    }
                    else
                    {
                        UpdateServerDownloadDir = downloadDir;
                    }

                    InstallAuto = WinApi.GetPrivateProfileInt("Update Server", "Install", 0, _sourceFilePath) == 1;
                }
            }
        }

        /// <summary>
        /// Returns an errorText if save does not succeed, otherwise NULL or empty if no errors occured.
        /// </summary>
        /// <param name="copyTo"></param>
        /// <returns></returns>
        public string SaveFile(string copyTo)
        {
            string errorText = "";
            // In Mobile GUI mode nothing is written and an empty error text is returned.
            if (MainUserControl.GuiMode != PluginUserControl.InstallationMode.Mobile)
            {
                if (!string.IsNullOrWhiteSpace(copyTo))
                {
                    try
                    {
                        var uncDestination = AppTools.GetUNCFromPath(copyTo);
                        if (!string.IsNullOrEmpty(uncDestination))
                        {
                            copyTo = uncDestination;
                        }
                        copyTo = Path.Combine(copyTo, @"internet-assistent\isetup.ini");
                        if (!File.Exists(copyTo))
                        {
                            if (!Directory.Exists(Path.GetDirectoryName(copyTo)))
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(copyTo));
                            }
                            // Paths are compared in normalized upper-case form to avoid copying a
                            // file onto itself; when the copy is skipped no target is created, so
                            // the keys below are not written and no error text is set.
                            if (!string.IsNullOrWhiteSpace(_sourceFilePath) && _sourceFilePath.NormalizePathUpper(false) != copyTo.NormalizePathUpper(false))
                            {
                                File.Copy(_sourceFilePath, copyTo);
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // The error is recorded but the method goes on; the keys are written only
                        // if the target file exists afterwards.
                        errorText = $"ISetup.ini kann nicht geschrieben werden. Grund: \"{ex.Message}\"";
                    }
                    if (File.Exists(copyTo))
                    {
                        var uncDownload = AppTools.GetUNCFromPath(UpdateServerDownloadDir);
                        if (string.IsNullOrWhiteSpace(uncDownload))
                        {
                            uncDownload = UpdateServerDownloadDir;
                        }
                        // The download folder is stored relative to the target's isetup.ini
                        // folder when it lies beneath it.
                        if (uncDownload.ToUpper().StartsWith(Path.GetDirectoryName(copyTo).ToUpper()))
                        {
                            // Matching and removal ignore case and the remainder comes out
                            // lower-cased: folder \\S\P\internet-assistent with download
                            // \\S\P\internet-assistent\Download gives "download". If both are
                            // equal the remainder is empty and the full path is kept.
                            string downloadDir = uncDownload.ToLower().Replace(Path.GetDirectoryName(copyTo).ToLower(), "").Trim(new[] { '\\', '/' });
                            if (downloadDir.Length > 0)
                            {
                                uncDownload = downloadDir;
                            }
                        }
                        if (string.IsNullOrWhiteSpace(uncDownload))
                        {
                            // Falls back to "Download" when no download folder is known.
                            uncDownload = @"Download";
                        }

                        WinApi.WritePrivateProfileString("CONNECTION SETTINGS", "DownloadDir", uncDownload, copyTo);
                        WinApi.WritePrivateProfileString("Update Server", "Install", InstallAuto ? "1" : "0", copyTo);
                    }
                }
                else
                {
                    errorText = $"Die isetup.ini kann unter \"{copyTo}\" nicht angelegt werden";
                }
            }
            return errorText;
        }
    }
}
