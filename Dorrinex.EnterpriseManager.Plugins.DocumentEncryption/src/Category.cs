/*
 * Abstract base for a group of report folders whose encryption state is counted and changed
 * together. A subclass fills SubFolders in GetFileCount, and the count properties then sum over
 * those folders. ChangeEncryption walks the same list, hands each folder its work and collects the
 * error messages. Reset empties the list, so the counts read zero until GetFileCount runs again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Dorrinex.EnterpriseManager.Plugins.DocumentEncryption
{
    public abstract class Category
    {
        public Category()
        {
            Name = "";
            DirectoryPath = "";
            SubFolders = new List<EncryptionFolder>();
        }

        public Category(string name, string path)
        {
            this.Name = name;
            this.DirectoryPath = path;
            SubFolders = new List<EncryptionFolder>();
        }

        public bool Checked { get; set; }

        public string Name { get; set; }

        public string DirectoryPath { get; set; }

        public List<EncryptionFolder> SubFolders { get; set; }

        /// <summary>
        /// Null-safe sums over SubFolders: a null list yields 0, and each folder also counts 0
        /// until its Files list has been set.
        /// </summary>
        public int FileCount => SubFolders?.Sum(x => x.FileCount) ?? 0;

        public int EncryptedFileCount => SubFolders?.Sum(x => x.EncryptedFileCount) ?? 0;

        public int UnencryptedFileCount => SubFolders?.Sum(x => x.UnencryptedFileCount) ?? 0;

        public void Reset()
        {
            SubFolders = new List<EncryptionFolder>();
        }

        public abstract List<ErrorMessage> GetFileCount(Security.Cryptography.FileEncryption algorithm, BackgroundWorker worker);

        /// <summary>
        /// Reads each folder's pending count before and after that folder's ChangeEncryption call.
        /// File errors are collected and returned. If the pending count rose, for example from 3
        /// unencrypted files to 4 during encryption, an InvalidOperationException is thrown and the
        /// remaining folders are not processed.
        /// </summary>
        public List<ErrorMessage> ChangeEncryption(BackgroundWorker worker, EncryptionFolder.Action actionToDo)
        {
            var retVal = new List<ErrorMessage>();
            foreach (var subFolder in this.SubFolders)
            {
                var count = actionToDo == EncryptionFolder.Action.Encrypt ? subFolder.UnencryptedFileCount : subFolder.EncryptedFileCount;
                retVal.AddRange(subFolder.ChangeEncryption(worker, actionToDo));
                var compareVal = actionToDo == EncryptionFolder.Action.Encrypt ? subFolder.UnencryptedFileCount : subFolder.EncryptedFileCount;
                if (count != compareVal)
                {
                    if (count < compareVal)
                    {
                        if (actionToDo == EncryptionFolder.Action.Encrypt)
                        {
                            throw new InvalidOperationException("Verschlüsselung: Mehr Dateien sind nicht verschlüsselt als verschlüsselt.");
                        }
                        else
                        {
                            throw new InvalidOperationException("Verschlüsselung: Mehr Dateien sind verschlüsselt als nicht verschlüsselt.");
                        }
                    }
                }
            }
            return retVal;
        }
    }
}
