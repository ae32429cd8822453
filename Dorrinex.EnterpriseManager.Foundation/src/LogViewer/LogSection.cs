using System;
using System.Collections.Generic;

namespace Dorrinex.App.Setup.LogViewer
{
  /// <summary>
  /// Ein Tag eines Protokolls mit seinen Einträgen.
  /// </summary>
  public class LogSection
  {
    readonly DateTime _date;

    /// <summary>Das Datum als "dd.MM.yyyy".</summary>
    public string Name { get; private set; }
    public List<LogEntry> Entries { get; private set; }

    public LogSection(DateTime date, List<LogEntry> entries)
    {
      _date = date.Date;
      Name = _date.ToString("dd.MM.yyyy");
      Entries = entries;
    }

    public DateTime GetDateTime()
    {
      return _date;
    }
  }

  /// <summary>
  /// Ein Eintrag eines Protokolls.
  /// </summary>
  public class LogEntry
  {
    public DateTime Time { get; private set; }
    public string Text { get; internal set; }

    public LogEntry(DateTime time, string text)
    {
      Time = time;
      Text = text;
    }

    public DateTime GetDateTime()
    {
      return Time;
    }
  }
}
