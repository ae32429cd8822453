using System;
using System.IO;
using System.Linq;

namespace Dorrinex.EnterpriseManager.Foundation.Framework
{
  /// <summary>
  /// Pfad-Hilfsfunktionen des EMT.
  /// </summary>
  public static class AppTools
  {
    /// <summary>
    /// Gibt den UNC-Pfad zurück, wenn der Pfad auf einem verbundenen Netzlaufwerk liegt, sonst "".
    /// Verbundene Netzlaufwerke (Laufwerksbuchstaben) gibt es nur unter Windows; hier liegt kein Pfad auf einem.
    /// </summary>
    public static string GetUNCFromPath(string path)
    {
      return "";
    }

    /// <summary>
    /// Vereinheitlicht einen Pfad zum Vergleichen: Schrägstriche als Backslash, ohne abschließenden Backslash,
    /// in Großbuchstaben; mit resolveUnc wird ein Pfad auf einem Netzlaufwerk zuvor in seinen UNC-Pfad gewandelt.
    /// </summary>
    public static string NormalizePathUpper(this string path, bool resolveUnc = true)
    {
      if (path == null) return null;
      if (resolveUnc)
      {
        string unc = GetUNCFromPath(path);
        if (!string.IsNullOrEmpty(unc)) path = unc;
      }
      return path.Trim().Replace('/', '\\').TrimEnd('\\').ToUpperInvariant();
    }

    /// <summary>
    /// Ein Pfad ist lokal, wenn er weder ein UNC-Pfad ist noch auf einem Netzlaufwerk liegt.
    /// </summary>
    public static bool IsLocalPath(string path)
    {
      if (string.IsNullOrEmpty(path)) return false;
      if (path.StartsWith(@"\\") || path.StartsWith("//")) return false;
      return string.IsNullOrEmpty(GetUNCFromPath(path));
    }

    /// <summary>
    /// Prüft durch Anlegen und Löschen einer Datei, ob in den Ordner geschrieben werden kann; für einen noch nicht
    /// vorhandenen Ordner zählt der nächste vorhandene übergeordnete Ordner (in dem er angelegt würde).
    /// </summary>
    public static bool IsDirectoryWritable(string path)
    {
      try
      {
        while (!Directory.Exists(path))
        {
          path = Path.GetDirectoryName(path);
          if (string.IsNullOrEmpty(path)) return false;
        }
        string testFile = Path.Combine(path, Path.GetRandomFileName());
        using (File.Create(testFile, 1, FileOptions.DeleteOnClose))
        {
        }
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// Datenpfad der aktiven Datenbank der aktuellen Installation, als UNC-Pfad, wenn es einen gibt; "" ohne Datenbank.
    /// </summary>
    public static string GetDatapathUnc()
    {
      var infos = Application.Instance.CurrentConfiguration.DatenbankInfos;
      var db = infos.FirstOrDefault(x => x.IsActivated) ?? infos.FirstOrDefault();
      if (db == null || string.IsNullOrEmpty(db.DatenPfad)) return "";
      string unc = GetUNCFromPath(db.DatenPfad);
      return string.IsNullOrEmpty(unc) ? db.DatenPfad : unc;
    }

    /// <summary>
    /// Wandelt einen lokalen Ordner des Rechners host in den UNC-Pfad der Freigabe, unter der er liegt ("" ohne Freigabe).
    /// Freigaben werden unter Windows über WMI (Win32_Share) ermittelt; hier gibt es keine Windows-Freigaben.
    /// </summary>
    public static string ConvertLocalFolderPathToUncPath(string localPath, string host, string username, string password)
    {
      return "";
    }
  }
}
