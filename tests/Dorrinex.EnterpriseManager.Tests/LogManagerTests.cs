/*
 * Drives a LogfileProvider end to end in a fresh temp folder. It writes one run and moves it ten
 * days back, then writes a current run and reads both back through a reader. View 1 shows only
 * today's section and view 2 shows every day, newest first, which the filters then narrow. Last,
 * it empties and deletes the old file through a writer opened on its full path. One provider and
 * one ErrorInfo variable are shared by all steps, and the older file must exist before the second
 * run is written.
 */
using System;
using System.IO;
using System.Linq;
using Dorrinex.EnterpriseManager.Foundation.Framework;
using Dorrinex.EnterpriseManager.Foundation.LogManager;
using Xunit;

namespace Dorrinex.EnterpriseManager.Tests
{
  public class LogManagerTests
  {
    [Fact]
    public void LogIsWrittenAndReadBackAsDaySectionsWithFiltersAndHistory()
    {
      // A random folder name gives each run its own log root, so SelectLogfiles holds only this
      // test's files.
      string logPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      ILogfileProvider provider = new LogfileProvider(logPath, new EMailConfig());
      ErrorInfo error = null;

      // an older run, moved ten days back
      ILogfileWriter old = provider.CreateNewLogfileWriter("Testplugin", LogfileType.File, ref error, LogfileContentType.WithTimestamp);
      old.WriteLine("alter Lauf");
      Assert.Null(old.Save());
      string oldFile = provider.SelectLogfiles("Testplugin", LogfileContentType.WithTimestamp).Single().FullName;
      DateTime oldDay = DateTime.Today.AddDays(-10);
      // The dd.MM.yyyy date inside the text and the file's last-write time are both moved back, so
      // the file looks ten days old by either.
      File.WriteAllText(oldFile, File.ReadAllText(oldFile).Replace(DateTime.Today.ToString("dd.MM.yyyy"), oldDay.ToString("dd.MM.yyyy")));
      File.SetLastWriteTime(oldFile, oldDay);
      System.Threading.Thread.Sleep(10);

      ILogfileWriter writer = provider.CreateNewLogfileWriter("Testplugin", LogfileType.File, ref error, LogfileContentType.WithTimestamp);
      writer.WriteLine("Start");
      writer.WriteLine("Zeile 1" + Environment.NewLine + "Zeile 2");
      // The ResultInfo's text "Ende" is written as the run's last entry, as the read-back below
      // expects.
      Assert.Null(writer.Save(new ResultInfo("", "Ende", ResultInfo.ErrorLevel.None, 0)));
      Assert.Null(error);
      // Two runs of one plug-in still give a single folder.
      Assert.Equal(new[] { "Testplugin" }, provider.SelectPluginLogFolders(LogfileContentType.WithTimestamp));

      ILogfileReader reader = provider.CreateNewLogfileReader("Testplugin", LogfileType.File, out error, LogfileContentType.WithTimestamp);
      Assert.Null(error);
      Assert.Null(reader.ChangeView(1));
      var today = Assert.Single(reader.LogContent);
      Assert.Equal(DateTime.Today.ToString("dd.MM.yyyy"), today.Name);
      // A line holding a newline comes back as one entry, not two.
      Assert.Equal(new[] { "Start", "Zeile 1" + Environment.NewLine + "Zeile 2", "Ende" }, today.Entries.Select(x => x.Text));

      // history: every run, newest day first; the filters narrow it
      Assert.Null(reader.ChangeView(2));
      Assert.Equal(new[] { DateTime.Today, oldDay }, reader.LogContent.Select(x => x.GetDateTime()));
      string[] filters = reader.GetFilters();
      // The filter is picked by position; with an empty value it leaves only today's run.
      Assert.Null(reader.ChangeFilter(filters[2], ""));
      Assert.Equal(new[] { DateTime.Today }, reader.LogContent.Select(x => x.GetDateTime()));
      string zeitraum = filters.Single(x => x.ToLower().StartsWith("zeitraum"));
      // The period value is "start;end"; here it is the whole old day, midnight to 23:59:59.
      Assert.Null(reader.ChangeFilter(zeitraum, $"{oldDay.ToString()};{oldDay.AddDays(1).AddSeconds(-1).ToString()}"));
      Assert.Equal("alter Lauf", reader.LogContent.Single().Entries.Single().Text);
      // An unparseable period is reported as an ErrorInfo, not thrown.
      Assert.NotNull(reader.ChangeFilter(zeitraum, "kein Datum"));

      // a single file, emptied and deleted through a writer on its path
      Assert.Null(provider.CreateNewLogfileReader("Unbekannt", LogfileType.File, out error, LogfileContentType.WithTimestamp));
      Assert.NotNull(error);
      ILogfileWriter fileWriter = provider.CreateNewLogfileWriter(oldFile, LogfileType.File, ref error, LogfileContentType.WithTimestamp);
      Assert.True(fileWriter.AllowDelete);
      Assert.Null(fileWriter.Clear());
      Assert.Equal("", File.ReadAllText(oldFile));
      Assert.Null(fileWriter.Delete());
      // After Delete only the current run's file is left.
      Assert.Single(provider.SelectLogfiles("Testplugin", LogfileContentType.WithTimestamp));
    }
  }
}
