/*
 * Category for numbered report folders: under DirectoryPath, each subdirectory whose name parses
 * as an integer contributes its reports subfolder. GetFileCount scans each reports folder that
 * exists and keeps it in SubFolders only if it holds files. Empty folders therefore never appear
 * in the counts or in a conversion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace Dorrinex.EnterpriseManager.Plugins.DocumentEncryption
{
    public class OneClickReports : Category
    {
        public OneClickReports(string name, string path) : base(name, path)
        {
        }

        public override List<ErrorMessage> GetFileCount(Security.Cryptography.FileEncryption algorithm, BackgroundWorker worker)
        {
            var retVal = new List<ErrorMessage>();
            var dirInfo = new DirectoryInfo(this.DirectoryPath);
            try
            {
                foreach (var directory in dirInfo.EnumerateDirectories())
                {
                    var iReportMandatorId = -1;
                    // A name like 12 is used and a name like abc is skipped; the parsed id is not
                    // used any further.
                    var isNumber = int.TryParse(directory.Name, out iReportMandatorId);
                    if (isNumber == true)
                    {
                        var subFolder = new EncryptionFolder(Path.Combine(directory.FullName, "reports"), algorithm);
                        try
                        {
                            if (Directory.Exists(subFolder.FolderPath))
                            {
                                retVal.AddRange(subFolder.GetFileCount(worker));
                                if (subFolder.FileCount > 0)
                                {
                                    this.SubFolders.Add(subFolder);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            retVal.Add(new ErrorMessage(ErrorMessage.ErrorType.Ordner, subFolder.FolderPath, ex.Message));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A missing or unreadable root yields one folder error and adds no folders, rather
                // than throwing.
                retVal.Add(new ErrorMessage(ErrorMessage.ErrorType.Ordner, this.DirectoryPath, ex.Message));
            }
            return retVal;
        }
    }
}
