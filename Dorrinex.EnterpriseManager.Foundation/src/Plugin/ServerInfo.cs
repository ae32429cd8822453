namespace Dorrinex.EnterpriseManager.Foundation.Plugin
{
  /// <summary>
  /// Ein Datenbankserver: aus den Datenbanken der aktuellen Installation oder ein eigener (IsCustom) Eintrag.
  /// </summary>
  public class ServerInfo
  {
    /// <summary>Rechnername.</summary>
    public string Name { get; set; } = "";
    /// <summary>Adresse als "host:port", wie sie die Datenbanken als ServerName tragen.</summary>
    public string Address { get; set; } = "";
    public string CustomName { get; set; } = "";
    public bool IsActivated { get; set; }
    public bool IsCustom { get; set; }

    public ServerInfo()
    {
    }

    public ServerInfo(string name, string address, string customName, bool isCustom)
    {
      Name = name;
      Address = address;
      CustomName = customName;
      IsCustom = isCustom;
    }
  }
}
