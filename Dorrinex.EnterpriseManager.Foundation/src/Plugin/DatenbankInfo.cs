using System.Xml.Serialization;

namespace Dorrinex.EnterpriseManager.Foundation.Plugin
{
  /// <summary>
  /// Eine Datenbank: ein Eintrag der tomain.ini der aktuellen Installation oder ein eigener (IsCustom) Eintrag
  /// der EMT-Einstellungen. Name, Server und Pfade stehen im Haupteintrag (MainEntry).
  /// </summary>
  public class DatenbankInfo
  {
    /// <summary>Position in der tomain.ini, -1 für eigene Einträge.</summary>
    public int ToMainIndex { get; set; } = -1;
    public DatenbankHaupteintrag MainEntry { get; set; } = new DatenbankHaupteintrag();
    /// <summary>Sprechender Name.</summary>
    public string CustomName { get; set; } = "";
    /// <summary>Die gewählte Datenbankdatei (.dat), wenn die Datenbank als Datei ausgewählt wurde.</summary>
    public string DatenbankDatei { get; set; } = "";
    public bool IsActivated { get; set; }
    public bool IsCustom { get; set; }

    [XmlIgnore]
    public string Name { get { return MainEntry.Name; } set { MainEntry.Name = value; } }
    /// <summary>Server als "host:port".</summary>
    [XmlIgnore]
    public string ServerName { get { return MainEntry.ServerName; } set { MainEntry.ServerName = value; } }
    [XmlIgnore]
    public string ServerPfad { get { return MainEntry.ServerPfad; } set { MainEntry.ServerPfad = value; } }
    [XmlIgnore]
    public string AccessPfad { get { return MainEntry.AccessPfad; } set { MainEntry.AccessPfad = value; } }
    [XmlIgnore]
    public string DatenPfad { get { return MainEntry.DatenPfad; } set { MainEntry.DatenPfad = value; } }

    public DatenbankInfo()
    {
    }

    public DatenbankInfo(int toMainIndex, DatenbankHaupteintrag mainEntry, string customName, string zmisData, string datenbankDatei, bool isActivated, bool isCustom)
    {
      ToMainIndex = toMainIndex;
      MainEntry = mainEntry;
      CustomName = customName;
      DatenbankDatei = datenbankDatei;
      IsActivated = isActivated;
      IsCustom = isCustom;
    }
  }
}
