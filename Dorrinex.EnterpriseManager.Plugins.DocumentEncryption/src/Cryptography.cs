using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Dorrinex.Security.Cryptography
{
    /// <summary>
    /// Key and IV strings from which FileEncryption derives its cipher key.
    /// </summary>
    public class Keys
    {
        public string Key { get; set; }

        public string IV { get; set; }
    }

    /// <summary>
    /// File names of the encrypted state: the ".lck" ending marks an encrypted file.
    /// </summary>
    public static class EncryptionDecryptionSymmetric
    {
        private const string EncryptedExtension = ".lck";

        public static string GetEncryptedFileName(string path)
        {
            return path + EncryptedExtension;
        }

        public static string GetDecryptedFileName(string path)
        {
            return path.EndsWith(EncryptedExtension, StringComparison.InvariantCultureIgnoreCase)
                ? path.Substring(0, path.Length - EncryptedExtension.Length)
                : path;
        }
    }

    /// <summary>
    /// AES encryption of whole files. The encrypted file starts with an HMAC-SHA256 of the cipher
    /// text keyed by key and IV, so a wrong key or a damaged file is detected before anything is
    /// written. The result
    /// is written to a temporary file beside the target and moved onto the target at the end.
    /// </summary>
    public class FileEncryption
    {
        private const int MacLength = 32;

        private readonly byte[] _key;

        private readonly byte[] _iv;

        private readonly byte[] _macKey;

        public FileEncryption(Keys keys)
        {
            using (var sha = SHA256.Create())
            {
                _key = sha.ComputeHash(Encoding.UTF8.GetBytes(keys.Key ?? ""));
                _iv = sha.ComputeHash(Encoding.UTF8.GetBytes(keys.IV ?? "")).Take(16).ToArray();
                _macKey = sha.ComputeHash(_key.Concat(_iv).ToArray());
            }
        }

        public bool EncryptFileToFile(string source, ref string target)
        {
            var plain = File.ReadAllBytes(source);
            byte[] cipher;
            using (var aes = CreateAes())
            using (var encryptor = aes.CreateEncryptor())
            {
                cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
            }
            WriteViaTempFile(ComputeMac(cipher, 0, cipher.Length).Concat(cipher).ToArray(), target);
            return true;
        }

        public bool DecryptFileToFile(string source, ref string target)
        {
            var data = File.ReadAllBytes(source);
            if (data.Length < MacLength + 16 ||
                !ComputeMac(data, MacLength, data.Length - MacLength).SequenceEqual(data.Take(MacLength)))
            {
                return false;
            }
            byte[] plain;
            using (var aes = CreateAes())
            using (var decryptor = aes.CreateDecryptor())
            {
                plain = decryptor.TransformFinalBlock(data, MacLength, data.Length - MacLength);
            }
            WriteViaTempFile(plain, target);
            return true;
        }

        private Aes CreateAes()
        {
            var aes = Aes.Create();
            aes.Key = _key;
            aes.IV = _iv;
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }

        private byte[] ComputeMac(byte[] data, int offset, int count)
        {
            using (var hmac = new HMACSHA256(_macKey))
            {
                return hmac.ComputeHash(data, offset, count);
            }
        }

        private static void WriteViaTempFile(byte[] content, string target)
        {
            var tempFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(target)), Path.GetRandomFileName());
            try
            {
                File.WriteAllBytes(tempFile, content);
                File.Move(tempFile, target);
            }
            finally
            {
                if (File.Exists(tempFile))
                {
                    File.Delete(tempFile);
                }
            }
        }
    }
}
