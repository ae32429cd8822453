using System.Collections.Generic;
using Dorrinex.EnterpriseManager.Foundation.Framework;

namespace Dorrinex.EnterpriseManager.Foundation.LogManager
{
  /// <summary>
  /// Verwaltet die Protokolle unter einem Protokollpfad: je Inhaltsart ein Ordner, darin je Plug-in ein Ordner.
  /// </summary>
  public interface ILogfileProvider
  {
    /// <summary>Der Ordner je Inhaltsart.</summary>
    Dictionary<LogfileContentType, string> LogfileDirectories { get; }

    /// <summary>Die Namen der Plug-in-Ordner einer Inhaltsart; null ohne Ordner.</summary>
    List<string> SelectPluginLogFolders(LogfileContentType contentType);

    /// <summary>Die Protokolldateien eines Plug-ins, die neueste zuerst.</summary>
    List<LogfileInfo> SelectLogfiles(string pluginName, LogfileContentType contentType);

    /// <summary>Der Text einer Protokolldatei ("" ohne Datei).</summary>
    string ReadLogfileContent(LogfileInfo logfile);

    /// <summary>
    /// Ein Schreiber: name ist ein Plug-in-Name (neues Protokoll in dessen Ordner) oder der volle Pfad einer Protokolldatei.
    /// errorInfo erhält ein Problem beim Anlegen; der Schreiber wird auch dann geliefert.
    /// </summary>
    ILogfileWriter CreateNewLogfileWriter(string name, LogfileType type, ref ErrorInfo errorInfo, LogfileContentType contentType);

    /// <summary>
    /// Ein Leser: name ist ein Plug-in-Name, "Plug-in\Datei.log" oder ein voller Pfad; null (mit errorInfo), wenn es das Protokoll nicht gibt.
    /// </summary>
    ILogfileReader CreateNewLogfileReader(string name, LogfileType type, out ErrorInfo errorInfo, LogfileContentType contentType);

    LogfileType GetTypeFromContentType(LogfileContentType contentType);
  }

  public interface ILogfileWriter
  {
    /// <summary>Ob Delete die Datei löschen darf (sonst nur leeren).</summary>
    bool AllowDelete { get; }
    ErrorInfo WriteLine(string text);
    /// <summary>Schreibt die Zeilen in die Datei und versendet sie, wenn der Typ Mail enthält.</summary>
    ErrorInfo Save();
    /// <summary>Wie Save, mit dem Ergebnis des Vorgangs als Abschluss.</summary>
    ErrorInfo Save(ResultInfo result);
    ErrorInfo Clear();
    ErrorInfo Delete();
  }

  public interface ILogfileReader
  {
    /// <summary>LogContent als Tagesabschnitte mit ihren Einträgen, der neueste Tag zuerst.</summary>
    List<Dorrinex.App.Setup.LogViewer.LogSection> LogContent { get; }
    /// <summary>Die Zeiträume; der erste zeigt alles, einer beginnt mit "Zeitraum" (frei gewählter Zeitraum).</summary>
    string[] GetFilters();
    /// <summary>1 = aktuelles Protokoll, 2 = Historie (alle Protokolle).</summary>
    ErrorInfo ChangeView(int view);
    /// <summary>Filter aus GetFilters; für "Zeitraum" startEnd als "start;end".</summary>
    ErrorInfo ChangeFilter(string filter, string startEnd);
  }
}
