using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Dorrinex.EnterpriseManager.Foundation.Framework.Tools
{
  /// <summary>
  /// Freier Speicher eines Laufwerks (kernel32 GetDiskFreeSpaceEx) und Dateityp (shell32 SHGetFileInfo),
  /// in verwaltetem Code nachgebaut.
  /// </summary>
  public static partial class WinApi
  {
    [Flags]
    public enum SHGFI : uint
    {
      SHGFI_USEFILEATTRIBUTES = 0x10,
      SHGFI_TYPENAME = 0x400
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct SHFILEINFO
    {
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
      public string szTypeName;
    }

    /// <summary>
    /// Freier und gesamter Speicher des Laufwerks, auf dem der vorhandene Ordner directoryName liegt; false, wenn
    /// es den Ordner nicht gibt (dann alle Werte 0).
    /// </summary>
    public static bool GetDiskFreeSpaceEx(string directoryName, out ulong freeBytesAvailable, out ulong totalNumberOfBytes, out ulong totalNumberOfFreeBytes)
    {
      freeBytesAvailable = totalNumberOfBytes = totalNumberOfFreeBytes = 0;
      if (string.IsNullOrEmpty(directoryName) || !Directory.Exists(directoryName))
      {
        return false;
      }
      string fullPath = Path.GetFullPath(Path.DirectorySeparatorChar == '/' ? directoryName.Replace('\\', '/') : directoryName);
      // das Laufwerk (der Einhängepunkt) mit dem längsten passenden Stammordner
      DriveInfo drive = DriveInfo.GetDrives()
        .Where(d => d.IsReady && fullPath.StartsWith(d.RootDirectory.FullName, StringComparison.OrdinalIgnoreCase))
        .OrderByDescending(d => d.RootDirectory.FullName.Length)
        .FirstOrDefault();
      if (drive == null)
      {
        return false;
      }
      freeBytesAvailable = (ulong)drive.AvailableFreeSpace;
      totalNumberOfBytes = (ulong)drive.TotalSize;
      totalNumberOfFreeBytes = (ulong)drive.TotalFreeSpace;
      return true;
    }

    /// <summary>
    /// Mit SHGFI_TYPENAME der Typname der Datei aus ihrer Endung, wie ihn Windows für eine nicht registrierte Endung
    /// angibt ("TXT-Datei", ohne Endung "Datei"); registrierte Dateitypen gibt es hier nicht.
    /// </summary>
    public static IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags)
    {
      if ((uFlags & (uint)SHGFI.SHGFI_TYPENAME) == 0 || pszPath == null)
      {
        return IntPtr.Zero;
      }
      string extension = Path.GetExtension(pszPath).TrimStart('.');
      psfi.szTypeName = extension.Length > 0 ? extension.ToUpperInvariant() + "-Datei" : "Datei";
      return new IntPtr(1);
    }
  }
}
