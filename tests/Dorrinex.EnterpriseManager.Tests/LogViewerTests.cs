using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using Dorrinex.App.Setup.LogViewer;
using Dorrinex.EnterpriseManager.Foundation.Framework;
using Dorrinex.EnterpriseManager.Foundation.LogManager;
using Dorrinex.EnterpriseManager.Foundation.UI;
using Xunit;
using Application = Dorrinex.EnterpriseManager.Foundation.Framework.Application;
using Timer = System.Windows.Forms.Timer;

namespace Dorrinex.EnterpriseManager.Tests
{
  [Collection("Application")]
  public class LogViewerTests
  {
    static T Get<T>(object control, string name)
    {
      return (T)control.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
    }

    /// <summary>
    /// Takes the background workers' completions for the test thread: Mono's WindowsFormsSynchronizationContext
    /// sends them to the thread that used it first (maybe another test's), and every new control installs it
    /// again unless AutoInstall (one for the whole process in Mono) is off; the collection runs alone.
    /// </summary>
    class TestThreadContext : SynchronizationContext, IDisposable
    {
      readonly System.Collections.Concurrent.ConcurrentQueue<Action> _posted = new System.Collections.Concurrent.ConcurrentQueue<Action>();
      readonly SynchronizationContext _previous = Current;

      public TestThreadContext()
      {
        WindowsFormsSynchronizationContext.AutoInstall = false;
        SetSynchronizationContext(this);
      }

      public void Dispose()
      {
        WindowsFormsSynchronizationContext.AutoInstall = true;
        SetSynchronizationContext(_previous);
      }

      public override void Post(SendOrPostCallback callback, object state)
      {
        _posted.Enqueue(() => callback(state));
      }

      /// <summary>Runs the posted completions and the message loop until the background read has shown its result.</summary>
      public void Pump(Func<bool> done)
      {
        DateTime end = DateTime.Now.AddSeconds(10);
        while (!done() && DateTime.Now < end)
        {
          while (_posted.TryDequeue(out Action action)) action();
          System.Windows.Forms.Application.DoEvents();
          Thread.Sleep(10);
        }
        Assert.True(done());
      }
    }

    static string WriteLog(ILogfileProvider provider, string plugin, LogfileContentType type, string text)
    {
      ErrorInfo error = null;
      ILogfileWriter writer = provider.CreateNewLogfileWriter(plugin, provider.GetTypeFromContentType(type), ref error, type);
      writer.WriteLine(text);
      Assert.Null(writer.Save());
      Thread.Sleep(20);
      return provider.SelectLogfiles(plugin, type).First().FullName;
    }

    static void KeyUp(Control control, Keys key)
    {
      typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(key) });
    }

    /// <summary>A reader that takes its time over a view, as a long log does, and counts the threads in it at once.</summary>
    class SlowReader : ILogfileReader
    {
      public ILogfileReader Inner;
      public int Running, MaxRunning;
      public List<LogSection> LogContent => Inner.LogContent;
      public string[] GetFilters() => Inner.GetFilters();
      public ErrorInfo ChangeFilter(string filter, string startEnd) => Inner.ChangeFilter(filter, startEnd);

      public ErrorInfo ChangeView(int view)
      {
        MaxRunning = Math.Max(MaxRunning, Interlocked.Increment(ref Running));
        Thread.Sleep(200);
        try { return Inner.ChangeView(view); } finally { Interlocked.Decrement(ref Running); }
      }
    }

    class SlowProvider : LogfileProvider, ILogfileProvider
    {
      public readonly SlowReader Reader = new SlowReader();
      public SlowProvider(string logPath) : base(logPath, new EMailConfig()) { }

      ILogfileReader ILogfileProvider.CreateNewLogfileReader(string name, LogfileType type, out ErrorInfo errorInfo, LogfileContentType contentType)
      {
        return (Reader.Inner = CreateNewLogfileReader(name, type, out errorInfo, contentType)) == null ? null : Reader;
      }
    }

    static List<string> Names(TreeList tree, IEnumerable<DevExpress.XtraTreeList.Nodes.TreeListNode> nodes)
    {
      return nodes.Select(n => ((TreeItemNodeLogfile)tree.GetDataRecordByNode(n)).Name).ToList();
    }

    [Fact]
    public void LogTreeListsPluginsWithFilesOnceShowsEmptiesAndDeletesThem()
    {
      var context = new TestThreadContext();
      Application app = Application.Instance;
      string previousName = app.CurrentConfigurationName, previousGlobal = app.GlobalConfig.LogFilePfad;
      string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      string local = Path.Combine(dir, "Lokal");
      try
      {
        app.SetCurrentConfiguration("LogViewerTest", dir, local);
        app.SetGlobalLogFileSettings(Path.Combine(dir, "Global"), app.GlobalConfig.MailConfig);
        string first = WriteLog(app.LogfileProvider, "PluginA", LogfileContentType.WithTimestamp, "erster Lauf");
        string second = WriteLog(app.LogfileProvider, "PluginA", LogfileContentType.WithTimestamp, "zweiter Lauf");
        Directory.CreateDirectory(Path.Combine(local, "WithTimestamp", "Leer"));
        WriteLog(app.GlobalLogfileProvider, "PluginA", LogfileContentType.WithTimestamp, "global A");
        WriteLog(app.GlobalLogfileProvider, "PluginG", LogfileContentType.WithTimestamp, "global G");
        string server = WriteLog(app.LogfileProvider, "Server", LogfileContentType.ServerProtocol, "Server gestartet");

        using (var form = new LogfilesForm("", LogfileContentType.Unknown))
        {
          form.Show();
          var control = form.Controls.OfType<UserControlLogfiles>().Single();
          var tree = Get<TreeList>(control, "treeListLogfiles");
          var memo = Get<MemoEdit>(control, "memoEditContent");
          var refresh = Get<BarButtonItem>(control, "barButtonItemRefresh");
          var delete = Get<BarButtonItem>(control, "barButtonItemLoeschen");

          // the empty plug-in folder is left out; local and global files of one plug-in share its group
          Assert.Equal(new[] { "PluginA", "PluginG", "Server" }, Names(tree, tree.Nodes));
          Assert.Equal(3, tree.Nodes[0].Nodes.Count);

          // a file node shows its text; Leeren empties it, Löschen deletes it after the question
          tree.FocusedNode = tree.Nodes[0].Nodes[0];
          KeyUp(tree, Keys.Down); // the arrow key's key-up shows the node again while it is read
          context.Pump(() => memo.Text.Contains("zweiter Lauf") && refresh.Enabled);
          Get<BarButtonItem>(control, "barButtonItemClear").PerformClick();
          Assert.Equal("", File.ReadAllText(second));
          Assert.Equal("", memo.Text);
          var captions = ModalDialogCloser.Run(() => delete.PerformClick(), DialogResult.Yes);
          Assert.Equal(new[] { "Protokoll löschen" }, captions);
          Assert.False(File.Exists(second));
          Assert.Equal(2, tree.Nodes[0].Nodes.Count);
          context.Pump(() => memo.Text.Contains("erster Lauf") && refresh.Enabled);
          // a file held open by another program: the failed read is reported and the buttons come back
          using (new FileStream(first, FileMode.Open, FileAccess.Read, FileShare.None))
          {
            captions = ModalDialogCloser.Run(() => { KeyUp(tree, Keys.Up); context.Pump(() => refresh.Enabled); });
          }
          Assert.Equal(new[] { "Protokoll" }, captions);

          // a server protocol opens in the history control (Löschen is on again once it is read) and may only be emptied
          tree.FocusedNode = tree.Nodes[2].Nodes[0];
          Assert.False(delete.Enabled);
          context.Pump(() => control.Controls.Find("HistoryLogFilesUserControl", true).Length == 1 && delete.Enabled);
          captions = ModalDialogCloser.Run(() => delete.PerformClick(), DialogResult.Yes);
          Assert.Equal(new[] { "Protokoll löschen", "Nicht löschbar" }, captions);
          Assert.Equal("", File.ReadAllText(server));

          // the same folder as local and global log path: no file twice
          app.SetGlobalLogFileSettings(local, app.GlobalConfig.MailConfig);
          refresh.PerformClick();
          Assert.Equal(new[] { "PluginA", "Server" }, Names(tree, tree.Nodes));
          Assert.Equal(new[] { Path.GetFileName(first) }, Names(tree, tree.Nodes[0].Nodes));
          context.Pump(() => refresh.Enabled);
        }

        // for one plug-in and type only that group
        using (var form = new LogfilesForm("Server", LogfileContentType.ServerProtocol))
        {
          form.Show();
          var tree = Get<TreeList>(form.Controls.OfType<UserControlLogfiles>().Single(), "treeListLogfiles");
          Assert.Equal(new[] { "Server" }, Names(tree, tree.Nodes));
        }
        // the host's menu opens the dialog for all plug-ins
        Assert.Equal(new[] { "Protokolle" }, ModalDialogCloser.Run(() => FoundationDialogStarter.ShowLogFilesDialog(null, LogfileContentType.Unknown)));
      }
      finally
      {
        app.CurrentConfigurationName = previousName;
        app.SetGlobalLogFileSettings(previousGlobal, app.GlobalConfig.MailConfig);
        context.Dispose();
      }
    }

    [Fact]
    public void HistoryControlShowsCurrentAndHistoryFiltersByPeriodAndPrints()
    {
      using (var context = new TestThreadContext())
      {
        var provider = new SlowProvider(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
        string old = WriteLog(provider, "PluginH", LogfileContentType.WithTimestamp, "alter Lauf");
        DateTime oldDay = DateTime.Today.AddDays(-10);
        string oldRun = File.ReadAllText(old).Replace(DateTime.Today.ToString("dd.MM.yyyy"), oldDay.ToString("dd.MM.yyyy"));
        File.WriteAllText(old, System.Text.RegularExpressions.Regex.Replace(oldRun, @"\d\d:\d\d:\d\d", "14:30:00"));
        File.SetLastWriteTime(old, oldDay);
        WriteLog(provider, "PluginH", LogfileContentType.WithTimestamp, "neuer Lauf");

        using (var control = new HistoryLogFilesUserControl("PluginH", LogfileContentType.WithTimestamp, "", provider))
        {
          var grid = Get<GridControl>(control, "gridControlLogEntries");
          var print = Get<BarButtonItem>(control, "barButtonItemPrint");
          Func<IEnumerable<DateTime>> days = () => ((List<LogSection>)grid.DataSource).Select(x => x.GetDateTime());
          bool loading = true;
          control.LogProgressChanged += (s, e) => loading = e.StartProgress;

          // current: the newest run only; history: every run
          context.Pump(() => !loading && grid.DataSource != null);
          Assert.Equal(new[] { DateTime.Today }, days());
          loading = true;
          Get<BarCheckItem>(control, "barCheckItemHistory").PerformClick();
          context.Pump(() => !loading);
          Assert.Equal(new[] { DateTime.Today, oldDay }, days());
          var cells = grid.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>());
          Assert.Contains("14:30:00", cells.Select(c => c.Value)); // Uhrzeit on the 24-hour clock
          Assert.False(Get<BarCheckItem>(control, "barCheckItemCurrent").Checked);

          // a period chosen in the dialog narrows the days shown
          var combo = (ComboBoxEdit)Get<RepositoryItemComboBox>(control, "repositoryItemComboBoxTime").CreateEditor();
          using (var timer = new Timer { Interval = 50 })
          {
            timer.Tick += (s, e) =>
            {
              TimeSelectionForm dialog = System.Windows.Forms.Application.OpenForms.OfType<TimeSelectionForm>().FirstOrDefault();
              if (dialog == null) return;
              var pickers = dialog.Controls.OfType<DateTimePicker>().ToList();
              pickers[0].Value = oldDay;
              pickers[1].Value = oldDay.AddHours(23);
              dialog.DialogResult = DialogResult.OK;
            };
            timer.Start();
            combo.EditValue = "Zeitraum ...";
          }
          Assert.Equal(new[] { oldDay }, days());
          Assert.NotEqual("", Get<BarStaticItem>(control, "barStaticItemPeriod").Caption);

          // the print preview is titled with the log and its view
          Assert.Equal(new[] { "PluginH - Historie" }, ModalDialogCloser.Run(() => print.PerformClick()));

          // a view switch during a read: one read of the reader at a time, the last view asked for is shown
          loading = true;
          Get<BarCheckItem>(control, "barCheckItemCurrent").PerformClick();
          Get<BarCheckItem>(control, "barCheckItemHistory").PerformClick();
          context.Pump(() => !loading);
          Assert.Equal(new[] { DateTime.Today, oldDay }, days());
          Assert.Equal(1, provider.Reader.MaxRunning);

          // a log that is not there disables the control; the next one that loads enables it again
          Assert.Equal(new[] { "Protokoll" }, ModalDialogCloser.Run(() => control.SetNewReader("Fehlt", LogfileContentType.WithTimestamp, "", provider)));
          Assert.False(control.Enabled);
          loading = true;
          control.SetNewReader("PluginH", LogfileContentType.WithTimestamp, "", provider);
          Assert.True(control.Enabled);
          context.Pump(() => !loading);
        }
      }
    }
  }
}
