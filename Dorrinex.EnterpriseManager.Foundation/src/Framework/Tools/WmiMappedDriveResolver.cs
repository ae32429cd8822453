namespace Dorrinex.EnterpriseManager.Foundation.Framework.Tools
{
  /// <summary>
  /// Löst einen Pfad auf einem verbundenen Netzlaufwerk über die Netzlaufwerke des Rechners (unter Windows WMI,
  /// Win32_MappedLogicalDisk) in seinen UNC-Pfad auf.
  /// </summary>
  public static class WmiMappedDriveResolver
  {
    /// <summary>
    /// Der UNC-Pfad eines Pfads auf einem Netzlaufwerk, sonst der Pfad selbst.
    /// </summary>
    public static string ResolveToUNC(string path)
    {
      return PathResolver.GetUNCPath(path);
    }
  }
}
