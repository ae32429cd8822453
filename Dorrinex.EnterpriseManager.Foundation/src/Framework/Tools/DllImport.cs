/*
 * Forwards to the WinApi INI functions with the same arguments, so callers use the Win32 rules
 * described there.
 */
namespace Dorrinex.EnterpriseManager.Foundation.Framework.Tools
{
  /// <summary>
  /// Einstellungen aus INI-Dateien lesen und schreiben (über die INI-Funktionen von <see cref="WinApi"/>).
  /// </summary>
  public static class DllImport
  {
    public static string GetIniEinstellung(string section, string key, string defaultValue, string fileName)
    {
      return WinApi.GetPrivateProfileString(section, key, defaultValue, fileName);
    }

    public static int GetIniWert(string section, string key, int defaultValue, string fileName)
    {
      // Only leading digits count, and a negative or overflowing value gives 0.
      return WinApi.GetPrivateProfileInt(section, key, defaultValue, fileName);
    }

    /// <summary>
    /// Returns false if section is null, fileName is empty or writing fails.
    /// </summary>
    public static bool SetIniEinstellung(string section, string key, string value, string fileName)
    {
      return WinApi.WritePrivateProfileString(section, key, value, fileName);
    }
  }
}
