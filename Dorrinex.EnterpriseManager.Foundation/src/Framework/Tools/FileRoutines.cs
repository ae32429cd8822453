using System;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace Dorrinex.EnterpriseManager.Foundation.Framework.Tools
{
  [Flags]
  public enum CopyFileOptions
  {
    None = 0
  }

  public enum CopyFileCallbackAction
  {
    Continue = 0,
    Cancel = 1
  }

  /// <summary>
  /// Wird vor dem ersten und nach jedem kopierten Block aufgerufen; Cancel bricht den Kopiervorgang ab.
  /// </summary>
  public delegate CopyFileCallbackAction CopyFileCallback(FileInfo source, FileInfo destination, object state, long totalFileSize, long totalBytesTransferred);

  /// <summary>
  /// Kopieren einer Datei mit Fortschrittsmeldung (unter Windows CopyFileEx).
  /// </summary>
  public static class FileRoutines
  {
    const int ErrorRequestAborted = 1235;
    const int BlockSize = 64 * 1024;

    /// <summary>
    /// Kopiert source nach destination und überschreibt eine vorhandene Datei. Jeder Fehler kommt als IOException
    /// mit einer Win32Exception als InnerException; ein Abbruch durch den Callback mit dem Fehlercode 1235
    /// (ERROR_REQUEST_ABORTED), die angefangene Zieldatei wird dann gelöscht.
    /// </summary>
    public static void CopyFile(FileInfo source, FileInfo destination, CopyFileOptions options, CopyFileCallback callback, object state = null)
    {
      bool aborted = false;
      string sourcePath = ExistingPath(source.FullName);
      try
      {
        using (FileStream input = new FileStream(sourcePath, FileMode.Open, FileAccess.Read, FileShare.Read))
        using (FileStream output = new FileStream(destination.FullName, FileMode.Create, FileAccess.Write))
        {
          long total = input.Length;
          long transferred = 0;
          byte[] buffer = new byte[BlockSize];
          aborted = callback != null && callback(source, destination, state, total, 0) == CopyFileCallbackAction.Cancel;
          int read;
          while (!aborted && (read = input.Read(buffer, 0, buffer.Length)) > 0)
          {
            output.Write(buffer, 0, read);
            transferred += read;
            aborted = callback != null && callback(source, destination, state, total, transferred) == CopyFileCallbackAction.Cancel;
          }
        }
      }
      catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
      {
        int code = e is UnauthorizedAccessException ? 5 : e is FileNotFoundException ? 2 : e is DirectoryNotFoundException ? 3 : e.HResult & 0xFFFF;
        throw new IOException(e.Message, new Win32Exception(code, e.Message));
      }

      if (aborted)
      {
        File.Delete(destination.FullName);
        throw new IOException("Der Kopiervorgang wurde abgebrochen.", new Win32Exception(ErrorRequestAborted, "Die Anforderung wurde abgebrochen."));
      }
      File.SetLastWriteTimeUtc(destination.FullName, File.GetLastWriteTimeUtc(sourcePath));
    }

    /// <summary>
    /// Der Pfad, unter dem die Datei steht: wie CopyFileEx unter Windows findet das Kopieren die Quelle auch in anderer
    /// Groß-/Kleinschreibung (der Datenumzug gibt die Pfade klein geschrieben), auf einem Dateisystem, das sie
    /// unterscheidet, über die Einträge der Ordner. Die Knoten des Datenumzugs finden ihre Ordner und Dateien ebenso.
    /// </summary>
    public static string ExistingPath(string path)
    {
      path = path.Replace('\\', Path.DirectorySeparatorChar);
      string parent = Path.GetDirectoryName(path);
      if (File.Exists(path) || Directory.Exists(path) || string.IsNullOrEmpty(parent))
      {
        return path;
      }
      parent = ExistingPath(parent);
      string name = Path.GetFileName(path);
      return Directory.Exists(parent)
        ? Directory.EnumerateFileSystemEntries(parent).FirstOrDefault(x => string.Equals(Path.GetFileName(x), name, StringComparison.OrdinalIgnoreCase)) ?? path
        : path;
    }
  }
}
