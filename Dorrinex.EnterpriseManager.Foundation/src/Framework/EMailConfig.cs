using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Dorrinex.EnterpriseManager.Foundation.Framework
{
  /// <summary>
  /// E-Mail-Einstellungen für den Versand der Protokolle. Das Kennwort wird nur verschlüsselt gespeichert.
  /// </summary>
  public class EMailConfig
  {
    // Schlüssel des EMT für gespeicherte Kennwörter (AES-256, Schlüssel aus PBKDF2, zufälliger IV vor dem Chiffrat).
    static readonly byte[] _salt = Encoding.ASCII.GetBytes("Dorrinex.EnterpriseManager.EMailConfig");
    const string _passphrase = "EMT-Mailkennwort";

    public bool Enabled { get; set; }
    public bool SendInAllPlugins { get; set; }
    /// <summary>Empfänger, durch Semikolon getrennt.</summary>
    public string Recipients { get; set; } = "";
    public string Sender { get; set; } = "";
    public string Host { get; set; } = "";
    public int Port { get; set; } = 25;
    public string UserName { get; set; } = "";
    /// <summary>Das verschlüsselte Kennwort (Base64), so wie es in der Einstellungsdatei steht.</summary>
    public string EncryptedPassword { get; set; } = "";
    /// <summary>Secure Password Authentication: Anmeldung mit den Windows-Anmeldedaten statt Benutzer/Kennwort.</summary>
    public bool Spa { get; set; }
    public bool Tls { get; set; }
    /// <summary>Konfigurationssatz von Amazon SES (Kopfzeile X-SES-CONFIGURATION-SET); leer = ohne.</summary>
    public string Headers { get; set; } = "";

    public string GetDecryptedPassword()
    {
      if (string.IsNullOrEmpty(EncryptedPassword)) return "";
      try
      {
        byte[] data = Convert.FromBase64String(EncryptedPassword);
        using (Aes aes = CreateAes())
        {
          byte[] iv = new byte[16];
          Array.Copy(data, iv, 16);
          aes.IV = iv;
          using (ICryptoTransform decryptor = aes.CreateDecryptor())
          {
            byte[] plain = decryptor.TransformFinalBlock(data, 16, data.Length - 16);
            return Encoding.UTF8.GetString(plain);
          }
        }
      }
      catch (Exception)
      {
        // ein beschädigter Eintrag gilt als kein Kennwort
        return "";
      }
    }

    public void SetAndEncryptPassword(string password)
    {
      if (string.IsNullOrEmpty(password))
      {
        EncryptedPassword = "";
        return;
      }
      using (Aes aes = CreateAes())
      {
        aes.GenerateIV();
        using (ICryptoTransform encryptor = aes.CreateEncryptor())
        {
          byte[] plain = Encoding.UTF8.GetBytes(password);
          byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
          byte[] data = new byte[16 + cipher.Length];
          Array.Copy(aes.IV, data, 16);
          Array.Copy(cipher, 0, data, 16, cipher.Length);
          EncryptedPassword = Convert.ToBase64String(data);
        }
      }
    }

    static Aes CreateAes()
    {
      Aes aes = Aes.Create();
      using (var kdf = new Rfc2898DeriveBytes(_passphrase, _salt, 1000))
      {
        aes.Key = kdf.GetBytes(32);
      }
      return aes;
    }
  }
}
