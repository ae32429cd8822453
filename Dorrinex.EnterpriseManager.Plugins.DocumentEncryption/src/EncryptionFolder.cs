/*
 * Tracks the files under one report folder and converts them between plain and encrypted form.
 * GetFileCount lists every file beneath FolderPath, recursively, into Files; ChangeEncryption
 * iterates Files, so it must follow a successful scan. Each converted file is written to a new
 * path by the shared cipher, given the original timestamps, and the original is then deleted.
 * Failures are collected as error messages rather than thrown, in the ErrMessages list that each
 * call clears and returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace Dorrinex.EnterpriseManager.Plugins.DocumentEncryption
{
    public class EncryptionFolder
    {
        public enum Action
        {
            None,
            Encrypt,
            Decrypt
        }

        private Security.Cryptography.FileEncryption _algorithm;

        public string Name { get; set; }

        public string FolderPath { get; set; }

        public int FileCount => Files?.Count ?? 0;

        /// <summary>
        /// Counts come from the file extensions each time they are read, so they change as
        /// ChangeEncryption updates each file's Path.
        /// </summary>
        public int EncryptedFileCount => Files?.Count(x => x.IsEncrypted == true) ?? 0;

        private List<ErrorMessage> ErrMessages { get; set; }

        public int UnencryptedFileCount => Files?.Count(x => x.IsEncrypted == false) ?? 0;

        public List<EncryptionFile> Files { get; set; }

        public EncryptionFolder(string path, Security.Cryptography.FileEncryption algorithm)
        {
            this.FolderPath = path;
            _algorithm = algorithm;
            this.ErrMessages = new List<ErrorMessage>();
        }

        public List<ErrorMessage> GetFileCount(BackgroundWorker worker)
        {
            this.ErrMessages.Clear();
            try
            {
                var folderInfo = new DirectoryInfo(this.FolderPath);
                // Parent is null for a drive root; the resulting exception is caught and recorded
                // as a folder error.
                this.Name = System.IO.Path.Combine(folderInfo.Parent.Name, folderInfo.Name);
                var reportFiles = Directory.GetFiles(this.FolderPath, "*", SearchOption.AllDirectories);
                // If listing fails, Files keeps its previous value, which may be null, and the
                // counts then read 0.
                this.Files = reportFiles.Select(x => new EncryptionFile(x)).ToList();
            }
            catch (Exception ex)
            {
                this.ErrMessages.Add(new ErrorMessage(ErrorMessage.ErrorType.Ordner, this.FolderPath, ex.Message));
            }
            // The returned list is this folder's own field; callers copy it with AddRange before
            // the next call clears it.
            return ErrMessages;
        }

        public List<ErrorMessage> ChangeEncryption(BackgroundWorker worker, Action actionToDo)
        {
            this.ErrMessages.Clear();
            // Zu Beginn der Arbeit kann noch nichts bearbeitet worden sein
            worker.ReportProgress(0, this);
            foreach (var file in this.Files)
            {
                if (actionToDo == Action.Encrypt && file.IsEncrypted == false ||
                    actionToDo == Action.Decrypt && file.IsEncrypted == true)
                {
                    try
                    {
                        // The timestamps are read before conversion so that the new file can carry
                        // them over.
                        var creationTime = System.IO.File.GetCreationTime(file.Path);
                        var accessTime = System.IO.File.GetLastAccessTime(file.Path);
                        var writeTime = System.IO.File.GetLastWriteTime(file.Path);
                        var newFilepath = "";
                        var retVal = false;
                        if (actionToDo == Action.Encrypt)
                        {
                            newFilepath = Security.Cryptography.EncryptionDecryptionSymmetric.GetEncryptedFileName(file.Path);
                            // The target name is derived from the source path and passed by ref,
                            // so the cipher may change it; the final value is the one that gets
                            // timestamped and stored.
                            retVal = _algorithm.EncryptFileToFile(file.Path, ref newFilepath);
                        }
                        else
                        {
                            newFilepath = Security.Cryptography.EncryptionDecryptionSymmetric.GetDecryptedFileName(file.Path);
                            retVal = _algorithm.DecryptFileToFile(file.Path, ref newFilepath);
                        }
                        if (retVal == true)
                        {
                            System.IO.File.SetCreationTime(newFilepath, creationTime);
                            System.IO.File.SetLastAccessTime(newFilepath, accessTime);
                            System.IO.File.SetLastWriteTime(newFilepath, writeTime);
                            // The source is deleted only after a successful write, so a failed
                            // conversion leaves the original in place. Updating Path flips
                            // IsEncrypted for later counts.
                            System.IO.File.Delete(file.Path);
                            file.Path = newFilepath;
                            // Bei Einzeloperationen SetProgress 50% setzen, damit es weitergeht!
                            worker.ReportProgress(50, this);
                        }
                        else
                        {
                            this.ErrMessages.Add(new ErrorMessage(ErrorMessage.ErrorType.Datei, file.Path, 
                                (actionToDo == Action.Encrypt ? "Verschlüsseln" : "Entschlüsseln") + " fehlgeschlagen."));
                        }
                    }
                    catch (Exception ex)
                    {
                        this.ErrMessages.Add(new ErrorMessage(ErrorMessage.ErrorType.Datei, file.Path, ex.Message));
                    }
                }
            }
            // Zum Schluss wieder auf 100% setzen, sonst klemmt der ProgressBar!
            worker.ReportProgress(100, this);
            return ErrMessages;
        }
    }
}
