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

    public string Title { get; private set; }
    public string Message { get; private set; }
    public ErrorLevel Level { get; private set; }
    public int Code { get; private set; }

    public ResultInfo(string title, string message, ErrorLevel level, int code)
    {
      Title = title;
      Message = message;
      Level = level;
      Code = code;
    }
  }
}
