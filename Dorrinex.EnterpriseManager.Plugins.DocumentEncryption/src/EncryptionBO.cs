/*
 * Central state for the plugin: a lazily created singleton holding the categories, the file cipher
 * built from fixed key material, and the errors of the last run. CheckFolders rescans the checked
 * categories to fill their file counts. ChangeEncryption then encrypts or decrypts only where
 * those counts show pending files, so the scan must come first. Both methods clear ErrMessages at
 * the start, so it holds only the latest run's errors.
 */
using Dorrinex.EnterpriseManager.CLI.Base;
using Dorrinex.Security.Cryptography;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace Dorrinex.EnterpriseManager.Plugins.DocumentEncryption
{
    public class EncryptionBO
    {
        public enum Action
        {
            None,
            Status,
            Encrypt,
            Decrypt
        }

        private static EncryptionBO _instance;

        private FileEncryption _algorithm;

        /// <summary>
        /// Created on first access; after ReleaseInstance, the next access rebuilds the categories,
        /// the paths and the cipher.
        /// </summary>
        public static EncryptionBO Instance
        {
            get
            {
                if (_instance == null) _instance = new EncryptionBO();
                return _instance;
            }
        }

        public List<Category> Categories { get; set; }

        public Category CurrentCategory { get; set; }

        public List<ErrorMessage> ErrMessages { get; set; }

        /// <summary>
        /// The report root is DestinationManager's ReportPortalDir with "portal" appended, and the
        /// single OneClickReports category scans it.
        /// </summary>
        private EncryptionBO()
        {
            _algorithm = new FileEncryption(new DorrinexKeys(DorrinexKeys.GetKey(), DorrinexKeys.GetIv()));
            var reportPath = "";
            using (var destinationManager = new DestinationManager())
            {
                reportPath = destinationManager.GetValue(DestinationManager.Destination.ReportPortalDir);
                reportPath = Path.Combine(reportPath, "portal");
            }
            this.Categories = new List<Category>()
            {
                // Verschlüsselung der PDF-Auswertungen (OneClick Auswertungen) im \reports\portal\#\reports\ Ordner (# = MandantenId)
                new OneClickReports("DORRINEX OneClick PDF-Auswertungen", reportPath)
            };
            this.ErrMessages = new List<ErrorMessage>();
        }

        // Die private Instanz wird verworfen, damit die shared Eigenschaften neu aufgesetzt werden können!
        public void ReleaseInstance()
        {
            _instance = null;
        }

        public void CheckFolders(BackgroundWorker worker)
        {
            this.ErrMessages.Clear();
            foreach (var category in this.Categories)
            {
                // Every category is reset, even unchecked ones, so unchecked categories show zero
                // counts afterwards.
                category.Reset();
                if (category.Checked == true)
                {
                    this.ErrMessages.AddRange(category.GetFileCount(_algorithm, worker));
                }
            }
        }

        public bool ChangeEncryption(BackgroundWorker worker, EncryptionFolder.Action actionToDo)
        {
            this.ErrMessages.Clear();
            foreach (var category in this.Categories)
            {
                if (category.Checked == true)
                {
                    // Categories with nothing to do are skipped, so a run without a prior
                    // CheckFolders converts nothing and returns true.
                    if ((actionToDo == EncryptionFolder.Action.Encrypt && category.UnencryptedFileCount > 0) ||
                        (actionToDo == EncryptionFolder.Action.Decrypt && category.EncryptedFileCount > 0))
                    {
                        this.CurrentCategory = category;
                        // Progress 0 and 100 bracket each category, with this object as the user
                        // state, so the UI can read CurrentCategory.
                        worker.ReportProgress(0, this);
                        this.ErrMessages.AddRange(category.ChangeEncryption(worker, actionToDo));
                        worker.ReportProgress(100, this);
                    }
                }
            }
            // Returns true only when no folder or file error was recorded; an
            // InvalidOperationException from Category.ChangeEncryption is not caught here.
            return this.ErrMessages.Any() == false;
        }

        private class DorrinexKeys : Keys
        {
            public DorrinexKeys(string key, string iv)
            {
                base.Key = key;
                base.IV = iv;
            }

            public static string GetKey()
            {
                return "<ENCRYPTION_KEY_PLACEHOLDER>";
            }

            public static string GetIv()
            {
                return "<ENCRYPTION_IV_PLACEHOLDER>";
            }
        }
    }
}
