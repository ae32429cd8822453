using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Dorrinex.EnterpriseManager.Foundation.LogManager;
using Dorrinex.EnterpriseManager.Foundation.Plugin;

namespace Dorrinex.EnterpriseManager.Foundation.Framework
{
  /// <summary>
  /// Die Anwendung EMT: ihre Einstellungen (EnterpriseManager.xml in &lt;ApplicationData&gt;\Dorrinex\EnterpriseManager),
  /// die bekannten Installationen und die aktuelle, die Betriebsart und die Protokollverwaltung.
  /// </summary>
  [XmlRoot("EnterpriseManager")]
  public class Application
  {
    public const string SettingsFileName = "EnterpriseManager.xml";

    static Application _instance;
    static readonly InstallationConfiguration _noConfiguration = new InstallationConfiguration();

    LogfileProvider _logfileProvider;
    LogfileProvider _globalLogfileProvider;

    /// <summary>Die Anwendung, beim ersten Zugriff aus der Einstellungsdatei geladen.</summary>
    public static Application Instance
    {
      get { return _instance ?? (_instance = Load()); }
    }

    /// <summary>Ordner der Einstellungen: &lt;ApplicationData&gt;\Dorrinex\EnterpriseManager.</summary>
    public static string SettingsFolder
    {
      get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Dorrinex", "EnterpriseManager"); }
    }

    public static string SettingsFile
    {
      get { return Path.Combine(SettingsFolder, SettingsFileName); }
    }

    public GlobalConfiguration GlobalConfig { get; set; } = new GlobalConfiguration();

    /// <summary>Die bekannten Installationen.</summary>
    public List<InstallationConfiguration> Configurations { get; set; } = new List<InstallationConfiguration>();

    /// <summary>Name der aktuellen Installation.</summary>
    public string CurrentConfigurationName { get; set; } = "";

    /// <summary>Funktionsumfang der Plug-ins.</summary>
    public PluginEnums.FeatureLevel Level { get; set; } = PluginEnums.FeatureLevel.All;

    /// <summary>Die aktuelle Installation; ohne eine ist es eine leere ohne Pfad und Datenbanken.</summary>
    [XmlIgnore]
    public InstallationConfiguration CurrentConfiguration
    {
      get { return Configurations.FirstOrDefault(x => x.Name == CurrentConfigurationName) ?? _noConfiguration; }
    }

    [XmlIgnore]
    public ModeManager ModeManager { get; } = new ModeManager();

    /// <summary>Die Datenbanken der aktuellen Installation und die eigenen.</summary>
    [XmlIgnore]
    public List<DatenbankInfo> AllDatabaseInfos
    {
      get { return CurrentConfiguration.DatenbankInfos.Concat(GlobalConfig.DatenbankInfos).ToList(); }
    }

    /// <summary>Die Server der aktuellen Installation und die eigenen.</summary>
    [XmlIgnore]
    public List<ServerInfo> AllServerInfos
    {
      get { return CurrentConfiguration.ServerInfos.Concat(GlobalConfig.ServerInfos).ToList(); }
    }

    /// <summary>Protokolle der aktuellen Installation (unter ihrem Protokollpfad).</summary>
    [XmlIgnore]
    public ILogfileProvider LogfileProvider
    {
      get
      {
        return _logfileProvider ?? (_logfileProvider = new LogfileProvider(CurrentConfiguration.LogPfad, GlobalConfig.MailConfig));
      }
    }

    /// <summary>Globale Protokolle (unter GlobalConfig.LogFilePfad).</summary>
    [XmlIgnore]
    public ILogfileProvider GlobalLogfileProvider
    {
      get
      {
        return _globalLogfileProvider ?? (_globalLogfileProvider = new LogfileProvider(GlobalConfig.LogFilePfad, GlobalConfig.MailConfig));
      }
    }

    /// <summary>
    /// Lädt die Einstellungen; ohne Datei gelten die Vorgaben (globale Protokolle in Protokolle_Global des Einstellungsordners).
    /// </summary>
    public static Application Load()
    {
      if (File.Exists(SettingsFile))
      {
        using (var stream = File.OpenRead(SettingsFile))
        {
          return (Application)new XmlSerializer(typeof(Application)).Deserialize(stream);
        }
      }
      var application = new Application();
      application.GlobalConfig.LogFilePfad = Path.Combine(SettingsFolder, "Protokolle_Global");
      return application;
    }

    /// <summary>
    /// Speichert die Einstellungen in die Einstellungsdatei.
    /// </summary>
    public void Save()
    {
      Directory.CreateDirectory(SettingsFolder);
      using (var stream = File.Create(SettingsFile))
      {
        new XmlSerializer(typeof(Application)).Serialize(stream, this);
      }
    }

    /// <summary>
    /// Macht die Installation zur aktuellen (neu, oder eine bekannte gleichen Namens mit neuen Pfaden).
    /// </summary>
    public void SetCurrentConfiguration(string name, string installationPfad, string logPfad)
    {
      var configuration = Configurations.FirstOrDefault(x => x.Name == name);
      if (configuration == null)
      {
        configuration = new InstallationConfiguration { Name = name };
        Configurations.Add(configuration);
      }
      configuration.InstallationPfad = installationPfad;
      configuration.LogPfad = logPfad;
      CurrentConfigurationName = name;
      _logfileProvider = null;
    }

    /// <summary>
    /// Übernimmt Protokollpfad und E-Mail-Einstellungen in die globale Konfiguration und die Protokollverwaltung
    /// und speichert die Einstellungen.
    /// </summary>
    public void SetGlobalLogFileSettings(string logFilePfad, EMailConfig mailConfig)
    {
      GlobalConfig.LogFilePfad = logFilePfad;
      GlobalConfig.MailConfig = mailConfig;
      _globalLogfileProvider = null;
      _logfileProvider = null;
      Save();
    }
  }
}
