using System;

namespace Dorrinex.EnterpriseManager.Foundation.Framework
{
  /// <summary>
  /// Fehlermeldung, die eine Funktion anstelle einer Ausnahme zurückgibt; null bedeutet Erfolg.
  /// </summary>
  public class ErrorInfo
  {
    public enum ErrorType
    {
      Warning,
      Error,
      Exception
    }

    public string Message { get; private set; }
    public string Title { get; private set; }
    public ErrorType Type { get; private set; }

    public ErrorInfo(string message, string title, ErrorType type)
    {
      Message = message;
      Title = title;
      Type = type;
    }

    /// <summary>
    /// Hängt eine weitere Meldung in einer neuen Zeile an.
    /// </summary>
    public void AddMsg(string message)
    {
      if (string.IsNullOrEmpty(message)) return;
      Message = string.IsNullOrEmpty(Message) ? message : Message + Environment.NewLine + message;
    }
  }
}
