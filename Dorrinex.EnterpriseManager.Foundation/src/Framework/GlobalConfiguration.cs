using System.Collections.Generic;
using Dorrinex.EnterpriseManager.Foundation.Plugin;

namespace Dorrinex.EnterpriseManager.Foundation.Framework
{
  /// <summary>
  /// Die globalen Einstellungen des EMT (Teil der Einstellungsdatei EnterpriseManager.xml).
  /// </summary>
  public class GlobalConfiguration
  {
    /// <summary>Ordner der globalen Protokolle (endet auf Protokolle_Global).</summary>
    public string LogFilePfad { get; set; } = "";
    public bool ShowDashboard { get; set; }
    public string DatabaseLogFilePath { get; set; } = "";
    public EMailConfig MailConfig { get; set; } = new EMailConfig();
    /// <summary>Eigene Datenbankeinträge.</summary>
    public List<DatenbankInfo> DatenbankInfos { get; set; } = new List<DatenbankInfo>();
    /// <summary>Eigene Servereinträge.</summary>
    public List<ServerInfo> ServerInfos { get; set; } = new List<ServerInfo>();
  }
}
