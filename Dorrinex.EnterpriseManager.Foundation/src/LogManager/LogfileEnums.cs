using System;

namespace Dorrinex.EnterpriseManager.Foundation.LogManager
{
  /// <summary>
  /// Art des Protokolls und wohin es geht.
  /// </summary>
  [Flags]
  public enum LogfileType
  {
    None = 0,
    /// <summary>Datei, jede Zeile mit Zeitstempel.</summary>
    File = 1,
    /// <summary>Datei, der Text unverändert.</summary>
    RawFile = 2,
    /// <summary>Der Text wird beim Speichern per E-Mail versandt.</summary>
    Mail = 4,
    /// <summary>Kommentarprotokoll ohne Aufteilung in aktuell/Historie.</summary>
    Comment = 8
  }

  /// <summary>
  /// Inhaltsart eines Protokolls; je Inhaltsart gibt es einen Protokollordner.
  /// </summary>
  public enum LogfileContentType
  {
    Unknown,
    /// <summary>Protokolle der Plug-ins, eine Datei je Lauf, Zeilen mit Zeitstempel.</summary>
    WithTimestamp,
    /// <summary>Serverprotokolle, eine fortlaufende Datei je Server.</summary>
    ServerProtocol,
    /// <summary>Versandte E-Mails.</summary>
    Mail
  }
}
