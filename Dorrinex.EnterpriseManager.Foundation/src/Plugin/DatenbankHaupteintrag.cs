namespace Dorrinex.EnterpriseManager.Foundation.Plugin
{
  /// <summary>
  /// Der Eintrag einer Datenbank, wie ihn die tomain.ini der Installation beschreibt (Abschnitt [ldb_&lt;Name&gt;]).
  /// </summary>
  public class DatenbankHaupteintrag
  {
    /// <summary>Position des Abschnitts in der tomain.ini, -1 wenn der Eintrag nicht aus ihr stammt.</summary>
    public int Index { get; set; } = -1;
    public string Name { get; set; } = "";
    /// <summary>Server als "host:port".</summary>
    public string ServerName { get; set; } = "";
    public string ServerPfad { get; set; } = "";
    public string AccessPfad { get; set; } = "";
    public string DatenPfad { get; set; } = "";

    public DatenbankHaupteintrag()
    {
    }

    public DatenbankHaupteintrag(int index, string name, string serverName, string serverPfad, string accessPfad, string datenPfad)
    {
      Index = index;
      Name = name;
      ServerName = serverName;
      ServerPfad = serverPfad;
      AccessPfad = accessPfad;
      DatenPfad = datenPfad;
    }
  }
}
