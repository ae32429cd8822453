/*
 * Describes one installation: XmlSerializer stores only its name, installation folder and log
 * folder, while the database and server lists are rebuilt from tomain.ini and marked XmlIgnore.
 * DatenbankInfos reads the ini on first access and caches the list. ServerInfos is derived from
 * that cached list and cached too. Changing InstallationPfad drops both caches, so the next access
 * reads the ini in the new folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Dorrinex.EnterpriseManager.Foundation.Framework.Tools;
using Dorrinex.EnterpriseManager.Foundation.Plugin;

namespace Dorrinex.EnterpriseManager.Foundation.Framework
{
  /// <summary>
  /// Eine bekannte DORRINEX-Installation. Ihre Datenbanken stehen in der tomain.ini des Installationsordners,
  /// je Datenbank ein Abschnitt [ldb_&lt;Name&gt;]; die Server sind die der Datenbanken.
  /// </summary>
  public class InstallationConfiguration
  {
    public const string TomainIni = "tomain.ini";

    string _installationPfad = "";
    List<DatenbankInfo> _datenbankInfos;
    List<ServerInfo> _serverInfos;

    public string Name { get; set; } = "";

    public string InstallationPfad
    {
      get { return _installationPfad; }
      set
      {
        // Null is stored as "" so ReadTomainIni's empty check and Path.Combine never get null.
        _installationPfad = value ?? "";
        _datenbankInfos = null;
        _serverInfos = null;
      }
    }

    /// <summary>Protokollordner der Installation.</summary>
    public string LogPfad { get; set; } = "";

    /// <summary>Die Datenbanken der tomain.ini (einmal gelesen, danach dieselben Objekte).</summary>
    [XmlIgnore]
    public List<DatenbankInfo> DatenbankInfos
    {
      get { return _datenbankInfos ?? (_datenbankInfos = ReadTomainIni()); }
    }

    /// <summary>Die Server der Datenbanken, je Adresse einer.</summary>
    [XmlIgnore]
    public List<ServerInfo> ServerInfos
    {
      get
      {
        // Databases without a server are skipped, and names are grouped case-insensitively, so
        // "db1:5000" and "DB1:5000" give one server whose host part is "db1".
        return _serverInfos ?? (_serverInfos = DatenbankInfos
          .Where(x => !string.IsNullOrEmpty(x.ServerName))
          .GroupBy(x => x.ServerName, StringComparer.OrdinalIgnoreCase)
          .Select(g => new ServerInfo(g.Key.Split(':')[0], g.Key, g.Key.Split(':')[0], false))
          .ToList());
      }
    }

    List<DatenbankInfo> ReadTomainIni()
    {
      var result = new List<DatenbankInfo>();
      if (string.IsNullOrEmpty(InstallationPfad)) return result;
      string file = Path.Combine(InstallationPfad, TomainIni);
      if (!File.Exists(file)) return result;

      // The index counts only ldb_ sections, so the first database gets 0 even if other sections
      // come before it.
      int index = 0;
      // Die Abschnitte so, wie die INI-Funktionen sie lesen (Windows-ANSI).
      foreach (string section in WinApi.GetPrivateProfileString(null, null, "", file).Split('\0').Where(x => x.StartsWith("ldb_", StringComparison.OrdinalIgnoreCase)))
      {
        // Without a ZMISDATA key, the installation folder is used as its value.
        string zmisData = DllImport.GetIniEinstellung(section, "ZMISDATA", InstallationPfad, file);
        // Replaces $(ZMISDATA) in any case with zmisData; "$" is doubled because a replacement
        // string reads "$" as a substitution. For example, DataPath "$(zmisdata)\db" with ZMISDATA
        // "D:\Daten" gives "D:\Daten\db".
        Func<string, string> path = key => Regex.Replace(DllImport.GetIniEinstellung(section, key, "", file), Regex.Escape("$(ZMISDATA)"), zmisData.Replace("$", "$$"), RegexOptions.IgnoreCase);
        // Substring(4) drops the "ldb_" prefix, so "ldb_Haupt" gives "Haupt"; a missing Server key
        // gives "".
        var mainEntry = new DatenbankHaupteintrag(index, section.Substring(4), DllImport.GetIniEinstellung(section, "Server", "", file),
                                                  path("ServerPath"), path("AccessPath"), path("DataPath"));
        result.Add(new DatenbankInfo(index, mainEntry, mainEntry.Name, zmisData, "", false, false));
        index++;
      }
      return result;
    }
  }
}
