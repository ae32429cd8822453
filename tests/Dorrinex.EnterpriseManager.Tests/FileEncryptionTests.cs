/*
 * Round-trips a small binary file through FileEncryption. The file is encrypted to its .lck name
 * and must decrypt to the same bytes with the right key. A wrong key or a damaged last byte must
 * make decryption return false and leave no target file.
 */
using System.IO;
using Dorrinex.Security.Cryptography;
using Xunit;

namespace Dorrinex.EnterpriseManager.Tests
{
    public class FileEncryptionTests
    {
        /// <summary>
        /// The IV is the same for every instance, so only the key differs between the calls.
        /// </summary>
        private static FileEncryption Algorithm(string key) => new FileEncryption(new Keys { Key = key, IV = "iv" });

        [Fact]
        public void EncryptThenDecryptGivesTheBytesBack_WrongKeyOrDamageGivesFalseAndNoTarget()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var source = Path.Combine(dir, "report.pdf");
            // The bytes include zeros and values above 127, so text-style handling would show up
            // as a mismatch.
            var bytes = new byte[] { 0, 1, 2, 250, 37, 0, 9, 8, 7, 6, 5, 4, 3, 2, 1, 0, 42 };
            File.WriteAllBytes(source, bytes);

            var encrypted = EncryptionDecryptionSymmetric.GetEncryptedFileName(source);
            Assert.True(Algorithm("k").EncryptFileToFile(source, ref encrypted));
            Assert.NotEqual(bytes, File.ReadAllBytes(encrypted));

            var decrypted = EncryptionDecryptionSymmetric.GetDecryptedFileName(encrypted);
            Assert.Equal(source, decrypted);
            // The .lck extension is stripped regardless of case, and the rest of the name keeps
            // its case.
            Assert.Equal("a.PDF", EncryptionDecryptionSymmetric.GetDecryptedFileName("a.PDF.LcK"));
            File.Delete(source);
            Assert.False(Algorithm("wrong").DecryptFileToFile(encrypted, ref decrypted));
            Assert.False(File.Exists(decrypted));

            var damaged = File.ReadAllBytes(encrypted);
            // Flips the lowest bit of the last byte, so decryption with the right key must detect
            // the damage.
            damaged[damaged.Length - 1] ^= 1;
            var damagedFile = Path.Combine(dir, "damaged.pdf.lck");
            File.WriteAllBytes(damagedFile, damaged);
            var damagedTarget = EncryptionDecryptionSymmetric.GetDecryptedFileName(damagedFile);
            Assert.False(Algorithm("k").DecryptFileToFile(damagedFile, ref damagedTarget));
            Assert.False(File.Exists(damagedTarget));

            Assert.True(Algorithm("k").DecryptFileToFile(encrypted, ref decrypted));
            Assert.Equal(bytes, File.ReadAllBytes(decrypted));
            // Three files remain: the encrypted one, the damaged copy and the decrypted report.
            Assert.Equal(3, Directory.GetFiles(dir).Length);
            Directory.Delete(dir, true);
        }
    }
}
