namespace Dorrinex.EnterpriseManager.Foundation.Framework.Tools
{
  /// <summary>
  /// Löst einen Pfad auf einem verbundenen Netzlaufwerk in seinen UNC-Pfad auf.
  /// </summary>
  public static class PathResolver
  {
    /// <summary>
    /// Der UNC-Pfad eines Pfads auf einem Netzlaufwerk, sonst der Pfad selbst.
    /// </summary>
    public static string GetUNCPath(string path)
    {
      string unc = AppTools.GetUNCFromPath(path);
      return string.IsNullOrEmpty(unc) ? path : unc;
    }
  }
}
