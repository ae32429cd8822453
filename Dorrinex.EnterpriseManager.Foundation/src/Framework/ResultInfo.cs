namespace Dorrinex.EnterpriseManager.Foundation.Framework
{
  /// <summary>
  /// Ergebnis eines Vorgangs, mit dem ein Protokoll abgeschlossen wird.
  /// </summary>
  public class ResultInfo
  {
    public enum ErrorLevel
    {
      None,
      Warning,
      Error
    }

    public string Message { get; private set; }
    public ErrorLevel Level { get; private set; }

    public ResultInfo(string title, string message, ErrorLevel level, int code)
    {
      Message = message;
      Level = level;
    }
  }
}
