/*
 * Wraps one file path; a file counts as encrypted only by its .lck extension, matched
 * case-insensitively, not by its content.
 */
using System;

namespace Dorrinex.EnterpriseManager.Plugins.DocumentEncryption
{
    public class EncryptionFile
    {
        public bool IsEncrypted => Path.EndsWith(".lck", StringComparison.InvariantCultureIgnoreCase);

        public string Path { get; set; }

        public EncryptionFile(string path)
        {
            this.Path = path;
        }
    }
}
