using System;

namespace Dorrinex.EnterpriseManager.Foundation.Plugin
{
  /// <summary>
  /// Die Werte der Plug-in-Metadaten (ExportMetadata "Properties", "Level", "Prerequisite").
  /// </summary>
  public static class PluginEnums
  {
    [Flags]
    public enum Properties
    {
      None = 0,
      Level1 = 1,
      Backup = 2,
      Administrator = 4,
      Administration = 8,
      UserControl = 16,
      InvisibleUiElement = 32,
      UniqueInstance = 64
    }

    /// <summary>
    /// Funktionsumfang: die Stufe eines Plug-ins (Metadaten "Level") und die freigeschalteten Stufen der Anwendung (Application.Level).
    /// </summary>
    [Flags]
    public enum FeatureLevel
    {
      None = 0,
      Average = 1,
      Silver = 2,
      Advanced = 4,
      Administrator = 8,
      Support = 16,
      All = Average | Silver | Advanced | Administrator | Support
    }

    [Flags]
    public enum Prerequisites
    {
      None = 0,
      Version1 = 1,
      Version2 = 2,
      Version3 = 4,
      Version4 = 8,
      ConnectionOnline = 16,
      ModuleBaseDatenBL = 32,
      ModuleFirmendaten = 64,
      MandatorAvailable = 128,
      ReportSystemAvailable = 256,
      BaseDirectoryAvailable = 512,
      LoadLager = 1024,
      LoadPlaces = 2048,
      LoadArticle = 4096
    }
  }
}
