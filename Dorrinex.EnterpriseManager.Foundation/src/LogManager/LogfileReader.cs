/*
 * Reads one log file or every .log file of a folder into LogEntry objects and groups those inside
 * the current time range into day sections in LogContent. ChangeView loads the entries and resets
 * the range; ChangeFilter only narrows the loaded entries, so LogContent stays empty until
 * ChangeView has run once. Entry boundaries depend on LogfileWriter.TimeFormat, so reader and
 * writer must agree on it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Dorrinex.App.Setup.LogViewer;
using Dorrinex.EnterpriseManager.Foundation.Framework;

namespace Dorrinex.EnterpriseManager.Foundation.LogManager
{
  /// <summary>
  /// Liest ein Protokoll (eine Datei oder den Ordner eines Plug-ins) als Tagesabschnitte.
  /// Aktuell ist die neueste Datei, die Historie sind alle Dateien.
  /// </summary>
  public class LogfileReader : ILogfileReader
  {
    /// <summary>
    /// ChangeFilter decides by position, so the order matters: 0 all, 1 today, 2 and 3 the last 7
    /// and 30 days, 4 a free range.
    /// </summary>
    static readonly string[] _filters = { "Alle", "Heute", "Letzte 7 Tage", "Letzte 30 Tage", "Zeitraum ..." };

    readonly string _path;
    /// <summary>
    /// Entries of the current view, kept so a new filter needs no new file read.
    /// </summary>
    List<LogEntry> _entries = new List<LogEntry>();
    /// <summary>
    /// Inclusive bounds for BuildSections; MinValue and MaxValue mean no limit.
    /// </summary>
    DateTime _start = DateTime.MinValue;
    DateTime _end = DateTime.MaxValue;

    public List<LogSection> LogContent { get; private set; } = new List<LogSection>();

    internal LogfileReader(string path)
    {
      _path = path;
    }

    public string[] GetFilters()
    {
      // A copy, so callers cannot change the labels ChangeFilter compares against.
      return (string[])_filters.Clone();
    }

    public ErrorInfo ChangeView(int view)
    {
      if (view != 1 && view != 2)
      {
        return new ErrorInfo("Unbekannte Ansicht " + view + ".", "Protokoll", ErrorInfo.ErrorType.Error);
      }
      try
      {
        // A file path is read alone; any other path is treated as a folder and sorted newest first
        // like SelectLogfiles, so Take(1) in view 1 picks the most recently written file.
        List<FileInfo> files = File.Exists(_path)
          ? new List<FileInfo> { new FileInfo(_path) }
          : new DirectoryInfo(_path).GetFiles("*.log").OrderByDescending(x => x.LastWriteTime).ThenByDescending(x => x.Name).ToList();
        if (view == 1)
        {
          files = files.Take(1).ToList();
        }
        // Files are simply concatenated; BuildSections sorts by time later, so file order does not
        // matter here, and a read error leaves the previous entries in place.
        _entries = files.SelectMany(ReadEntries).ToList();
        // eine neue Ansicht zeigt wieder alles (erster Filter)
        _start = DateTime.MinValue;
        _end = DateTime.MaxValue;
        BuildSections();
        return null;
      }
      catch (Exception e)
      {
        return new ErrorInfo("Das Protokoll konnte nicht gelesen werden: " + e.Message, "Protokoll", ErrorInfo.ErrorType.Exception);
      }
    }

    public ErrorInfo ChangeFilter(string filter, string startEnd)
    {
      DateTime today = DateTime.Today;
      // Exact string match; an unknown label gives -1 and the default case leaves the range
      // unchanged.
      switch (Array.IndexOf(_filters, filter))
      {
        case 0: _start = DateTime.MinValue; _end = DateTime.MaxValue; break;
        case 1: _start = today; _end = DateTime.MaxValue; break;
        // Today at midnight minus 6 days covers seven calendar days including today; the open end
        // keeps entries written later today.
        case 2: _start = today.AddDays(-6); _end = DateTime.MaxValue; break;
        case 3: _start = today.AddDays(-29); _end = DateTime.MaxValue; break;
        case 4:
          // Expects "start;end" parsed in the current culture; a missing separator, extra parts or
          // an unparsable value returns a warning and keeps the old range. The end is inclusive,
          // so an end without time stops at midnight of that day.
          string[] parts = (startEnd ?? "").Split(';');
          DateTime start, end;
          if (parts.Length != 2 || !DateTime.TryParse(parts[0], out start) || !DateTime.TryParse(parts[1], out end))
          {
            return new ErrorInfo("Ungültiger Zeitraum \"" + startEnd + "\".", "Protokoll", ErrorInfo.ErrorType.Warning);
          }
          _start = start;
          _end = end;
          break;
        default:
          return new ErrorInfo("Unbekannter Filter \"" + filter + "\".", "Protokoll", ErrorInfo.ErrorType.Warning);
      }
      BuildSections();
      return null;
    }

    void BuildSections()
    {
      // Entries at 09:00 and 08:00 on one day and one the day before give two sections: that day
      // first, holding 08:00 then 09:00, then the earlier day.
      LogContent = _entries.Where(x => x.Time >= _start && x.Time <= _end)
        .GroupBy(x => x.Time.Date)
        .OrderByDescending(g => g.Key)
        .Select(g => new LogSection(g.Key, g.OrderBy(x => x.Time).ToList()))
        .ToList();
    }

    /// <summary>
    /// Eine Zeile "dd.MM.yyyy HH:mm:ss&lt;Tab&gt;Text" beginnt einen Eintrag, andere Zeilen setzen ihn fort;
    /// Text ohne Zeitstempel davor (Rohprotokolle) ist ein Eintrag mit der Änderungszeit der Datei.
    /// </summary>
    static IEnumerable<LogEntry> ReadEntries(FileInfo file)
    {
      var entries = new List<LogEntry>();
      LogEntry current = null;
      foreach (string line in File.ReadAllLines(file.FullName))
      {
        DateTime time;
        int tab = line.IndexOf('\t');
        // A new entry needs the tab exactly at the length of TimeFormat and a valid
        // invariant-culture timestamp before it; a tab elsewhere in the text starts nothing.
        if (tab == LogfileWriter.TimeFormat.Length && DateTime.TryParseExact(line.Substring(0, tab), LogfileWriter.TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
        {
          current = new LogEntry(time, line.Substring(tab + 1));
          entries.Add(current);
        }
        else if (current != null)
        {
          // Continuation lines, empty ones too, are joined to the previous entry with a line
          // break.
          current.Text += Environment.NewLine + line;
        }
        else if (line.Length > 0)
        {
          // Text before the first timestamp starts one entry dated with the file's last write
          // time, so a RawFile log usually becomes a single entry.
          current = new LogEntry(file.LastWriteTime, line);
          entries.Add(current);
        }
      }
      return entries;
    }
  }
}
