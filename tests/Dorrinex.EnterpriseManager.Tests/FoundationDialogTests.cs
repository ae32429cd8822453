/*
 * Drives the modal dialogs that FoundationDialogStarter opens (database, server and
 * installation-path selection, and the function wizard) from start to finish, with no user at the
 * keyboard. Answer runs the starter call while a WinForms timer polls the open forms, records each
 * new modal form's caption and posts the matching step to that form. Because each step runs inside
 * the dialog's own message loop, a step can open further dialogs, and those are answered in turn.
 * Click, Buttons, Pick and Rows reach into a form either by walking its control tree or by reading
 * private fields through reflection. NewInstallation points the shared Application.Instance at a
 * temporary tomain.ini, so these tests must not run in parallel with others.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Dorrinex.EnterpriseManager.Foundation.Framework;
using Dorrinex.EnterpriseManager.Foundation.Plugin;
using Dorrinex.EnterpriseManager.Foundation.UI;
using Dorrinex.EnterpriseManager.Host;
using Xunit;
using Application = Dorrinex.EnterpriseManager.Foundation.Framework.Application;

namespace Dorrinex.EnterpriseManager.Tests
{
  /// <summary>
  /// The "Application" collection is defined with DisableParallelization, so these tests do not run
  /// alongside other tests that change Application.Instance or the settings file.
  /// </summary>
  [Collection("Application")]
  public class FoundationDialogTests
  {
    /// <summary>
    /// The designer's controls are private instance fields, so they are read by name through
    /// reflection. A wrong name makes GetField return null, and the call then throws a
    /// NullReferenceException. A field of another type throws an InvalidCastException.
    /// </summary>
    static T Get<T>(object form, string name)
    {
      return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    /// <summary>
    /// Runs action; each modal form it opens is answered by the next step, run from the message loop so that a step
    /// may open further dialogs. Forms beyond the steps are cancelled. Returns the captions of all forms.
    /// </summary>
    static List<string> Answer(Action action, params Action<Form>[] steps)
    {
      // The captions are kept in the order in which the forms were first seen, so a test can
      // assert the exact sequence of dialogs, including any that were cancelled.
      var captions = new List<string>();
      // HashSet.Add returns false for a form already handled, so a form that is still open on
      // later ticks is answered only once.
      var seen = new HashSet<Form>();
      // This is the WinForms timer, so its Tick is delivered through whichever message loop is
      // running, including the loop of a modal dialog that action is blocked in.
      using (var timer = new Timer { Interval = 50 })
      {
        timer.Tick += (s, e) =>
        {
          // The && short-circuits, so seen.Add runs only for a form that is already modal and
          // visible. A form caught before it is shown is therefore picked up again on a later
          // tick. ToList takes a snapshot because the steps may open or close forms, which changes
          // OpenForms.
          foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && seen.Add(f)).ToList())
          {
            captions.Add(form.Text);
            // Steps are matched by position: the first form gets steps[0], the second gets
            // steps[1], and so on. With two steps, the third form takes the fallback
            // Click("Abbrechen").
            Action<Form> step = captions.Count <= steps.Length ? steps[captions.Count - 1] : Click("Abbrechen");
            // BeginInvoke posts the step so that the Tick handler returns first. A step that then
            // opens another modal dialog blocks inside that dialog's loop, and the timer keeps
            // ticking to answer it.
            form.BeginInvoke(new Action(() => step(form)));
          }
        };
        timer.Start();
        // action blocks until its last modal dialog closes. The timer is started first so that the
        // first dialog is already being watched.
        action();
      }
      return captions;
    }

    /// <summary>
    /// First throws if no button has exactly this text, which makes the test fail.
    /// </summary>
    static Action<Form> Click(string button)
    {
      return f => Buttons(f).First(b => b.Text == button).PerformClick();
    }

    /// <summary>
    /// Walks the control tree depth first and yields every Button at any depth, each parent's
    /// button before the buttons of its children.
    /// </summary>
    static IEnumerable<Button> Buttons(Control control)
    {
      return control.Controls.Cast<Control>().SelectMany(c => (c is Button ? new[] { (Button)c } : new Button[0]).Concat(Buttons(c)));
    }

    /// <summary>Picks the rows with the given texts (ticks them in a list with check boxes) and clicks OK.</summary>
    static Action<Form> Pick(params string[] names)
    {
      // With check boxes, each row's tick is set to whether its text is named, so rows that are
      // not named get unticked. Without check boxes, only the named rows are selected and the
      // others are left as they are.
      return f =>
      {
        foreach (ListViewItem item in Get<ListView>(f, "listView").Items)
        {
          if (item.ListView.CheckBoxes) item.Checked = names.Contains(item.Text);
          else if (names.Contains(item.Text)) item.Selected = true;
        }
        Click("OK")(f);
      };
    }

    /// <summary>
    /// Returns the row texts in list order. The tests call it before Pick changes anything.
    /// </summary>
    static string[] Rows(Form f)
    {
      return Get<ListView>(f, "listView").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
    }

    /// <summary>
    /// Creates a random temporary folder holding a tomain.ini with two ldb_ sections. Standard is
    /// on host1, its access path is the folder itself and it has no DataPath. Test is on host2 and
    /// has a DataPath. Application.Instance then uses this folder under the name "Dialogtest", with
    /// a Protokolle subfolder as its log path. The folder is left in place afterwards.
    /// </summary>
    static string NewInstallation()
    {
      string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      Directory.CreateDirectory(dir);
      File.WriteAllText(Path.Combine(dir, "tomain.ini"),
        "[ldb_Standard]\r\nServer=host1:6001\r\nAccessPath=" + dir + "\r\n[ldb_Test]\r\nServer=host2:6001\r\nAccessPath=/srv/test\r\nDataPath=/srv/test/daten\r\n");
      Application.Instance.SetCurrentConfiguration("Dialogtest", dir, Path.Combine(dir, "Protokolle"));
      return dir;
    }

    [Fact]
    public void DatabaseSelectionReturnsPickedOrActivatedDatabasesAndEmptyOnCancel()
    {
      NewInstallation();
      // This entry lives only in the global configuration, and the finally block takes it out
      // again so that later tests do not list it.
      var custom = new DatenbankInfo(-1, new DatenbankHaupteintrag(-1, "Eigen", "host1:6001", "/e", "/e", "/e/d"), "Meine", "", "", false, true);
      Application.Instance.GlobalConfig.DatenbankInfos.Add(custom);
      try
      {
        string[] rows = null;
        DatabaseSelectionResult result = null;
        // one database of the given server, custom ones included
        Answer(() => result = FoundationDialogStarter.ShowDatabaseSelectionDialog(true, false, "host1:6001"), f => { rows = Rows(f); Pick("Meine")(f); });
        Assert.Equal(new[] { "Standard", "Meine" }, rows);
        Assert.Equal(DialogResult.OK, result.DialogResult);
        // Assert.Same shows that the result holds the very object that was added to GlobalConfig,
        // not a copy.
        Assert.Same(custom, Assert.Single(result.SelectedDbs));

        // a data path: only databases that have one, without the custom ones
        Answer(() => result = FoundationDialogStarter.ShowDatabaseSelectionDialog(DatenbankauswahlAnzeigeModus.EinDatenpfadauswahl, false), f => { rows = Rows(f); Pick("Test")(f); });
        Assert.Equal(new[] { "Test" }, rows);
        Assert.Equal("/srv/test/daten", Assert.Single(result.SelectedDbs).DatenPfad);

        // the ticked databases become the activated ones, and all activated ones are returned
        Answer(() => result = FoundationDialogStarter.ShowDatabaseSelectionDialog(DatenbankauswahlAnzeigeModus.AnwendungsintegrierteDatenbank, false), Pick("Test"));
        Assert.Equal(new[] { "Test" }, result.SelectedDbs.Select(x => x.Name));
        // The activation is written into CurrentConfiguration in file order: Standard is now off
        // and Test is on.
        Assert.Equal(new[] { false, true }, Application.Instance.CurrentConfiguration.DatenbankInfos.Select(x => x.IsActivated));

        // the activated database is preselected unless noInternalSelection is set (then OK waits for a pick)
        Answer(() => result = FoundationDialogStarter.ShowDatabaseSelectionDialog(false, false), Click("OK"));
        Assert.Equal("Test", Assert.Single(result.SelectedDbs).Name);
        bool okEnabled = true;
        // The Enabled state is read inside the step because the form is gone once Abbrechen has
        // closed it.
        Answer(() => result = FoundationDialogStarter.ShowDatabaseSelectionDialog(false, true), f => { okEnabled = Get<SimpleButton>(f, "simpleButtonOk").Enabled; Click("Abbrechen")(f); });
        Assert.False(okEnabled);
        Assert.Equal(DialogResult.Cancel, result.DialogResult);
        Assert.Empty(result.SelectedDbs);
      }
      finally
      {
        Application.Instance.GlobalConfig.DatenbankInfos.Remove(custom);
      }
    }

    [Fact]
    public void CustomDatabaseIsAddedAndEditedInTheSelectionAndSaved()
    {
      string dir = NewInstallation();
      // The new entry's server, access and data paths point at this folder, which holds an
      // objects.dat file.
      string db = Path.Combine(dir, "eigen");
      Directory.CreateDirectory(db);
      File.WriteAllText(Path.Combine(db, "objects.dat"), "");
      DatabaseSelectionResult result = null;
      string dataPathError = null;
      // The first step runs in the selection dialog. Clicking Hinzufügen blocks while the timer
      // hands the add dialog to the second step. When it returns, the new row "Neu" is in the list
      // and Pick ticks it.
      var captions = Answer(() => result = FoundationDialogStarter.ShowDatabaseSelectionDialog(true, false),
        f =>
        {
          Click("Hinzufügen")(f);
          Pick("Neu")(f);
        },
        add =>
        {
          Get<TextEdit>(add, "textEditCustomName").Text = "Neu";
          Get<TextEdit>(add, "textEditName").Text = "Eigen";
          Get<TextEdit>(add, "textEditServer").Text = "127.0.0.1";
          Get<ButtonEdit>(add, "buttonEditServerPath").Text = db;
          Get<ButtonEdit>(add, "buttonEditAccessPath").Text = db;
          // a variable in an absolute data path is refused
          Get<ButtonEdit>(add, "buttonEditDataPath").Text = "/$(ZMISDATA)/daten";
          // The first OK leaves the dialog open with the error set on the data path field. After
          // the path is replaced with a plain folder, the second OK closes the dialog.
          Click("OK")(add);
          dataPathError = Get<ButtonEdit>(add, "buttonEditDataPath").ErrorText;
          Get<ButtonEdit>(add, "buttonEditDataPath").Text = db;
          Click("OK")(add);
        });
      // Only these two dialogs appear, so no form was closed by the fallback Abbrechen.
      Assert.Equal(new[] { "Datenbankauswahl", "Datenbank hinzufügen" }, captions);
      Assert.Equal("Bitte keine Variablen verwenden.", dataPathError);
      DatenbankInfo added = Assert.Single(result.SelectedDbs);
      Assert.True(added.IsCustom);
      // Application.Load reads the settings file again, which proves that the new entry was
      // written to disk and not only kept in memory.
      Assert.Contains(Application.Load().GlobalConfig.DatenbankInfos, x => x.CustomName == "Neu" && x.AccessPfad == db);

      try
      {
        // a custom entry is edited and saved, another one only shown
        captions = Answer(() => FoundationDialogStarter.ShowDatabaseSelectionDialog(true, false),
          f =>
          {
            // For the custom entry, Bearbeiten opens an editable dialog, answered by the edit
            // step. For Standard from tomain.ini, it opens a view whose custom name field is
            // disabled, answered by the show step.
            Get<ListView>(f, "listView").Items.Cast<ListViewItem>().First(i => i.Text == "Neu").Selected = true;
            Click("Bearbeiten")(f);
            Get<ListView>(f, "listView").Items.Cast<ListViewItem>().First(i => i.Text == "Standard").Selected = true;
            Click("Bearbeiten")(f);
            Click("Abbrechen")(f);
          },
          edit => { Get<TextEdit>(edit, "textEditCustomName").Text = "Umbenannt"; Click("OK")(edit); },
          show => { Assert.False(Get<TextEdit>(show, "textEditCustomName").Enabled); Click("OK")(show); });
        Assert.Equal(new[] { "Datenbankauswahl", "Datenbankeintrag bearbeiten", "Datenbank \"Standard\"" }, captions);
        // The rename was saved, even though the selection dialog itself was cancelled.
        Assert.Equal("Umbenannt", Application.Load().GlobalConfig.DatenbankInfos.Single(x => x.AccessPfad == db).CustomName);
      }
      finally
      {
        // Removing the entry and saving again takes it out of the settings file, so Load in later
        // tests no longer finds it.
        Application.Instance.GlobalConfig.DatenbankInfos.Remove(added);
        Application.Instance.Save();
      }
    }

    /// <summary>
    /// In compatibility mode, the selection goes through a file dialog instead of the list, and the
    /// chosen objects.dat is turned into a database entry.
    /// </summary>
    [Fact]
    public void CompatibilityModeWrapsThePickedDatFileAsLocalEntry()
    {
      string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      Directory.CreateDirectory(dir);
      string file = Path.Combine(dir, "objects.dat");
      File.WriteAllText(file, "");
      // Mono's file dialog opens in the desktop folder and refuses every file while that folder is missing.
      Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop, Environment.SpecialFolderOption.DoNotVerify));
      // The mode is set on the shared Application.Instance, and the finally block puts it back to
      // Standard.
      Application.Instance.ModeManager.HostGuiMode = ModeManager.GuiMode.Kompatibel;
      try
      {
        DatabaseSelectionResult result = null;
        // the file dialog (a form under Mono): file name typed, then "Open"
        var captions = Answer(() => result = FoundationDialogStarter.ShowDatabaseSelectionDialog(true, false),
          f => { f.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file; Click("Open")(f); });
        Assert.Equal(new[] { "Datenbank Auswählen" }, captions);
        DatenbankInfo local = Assert.Single(result.SelectedDbs);
        // Comparing two arrays reports every field in one failure message. The indices are -1, the
        // name and the database file are the full file path, the server is "LOCAL", the server and
        // access paths are the folder, the data path is empty, and the entry is activated but not
        // custom.
        Assert.Equal(new object[] { -1, -1, file, "LOCAL", dir, dir, "", file, true, false },
          new object[] { local.ToMainIndex, local.MainEntry.Index, local.Name, local.ServerName, local.ServerPfad, local.AccessPfad, local.DatenPfad, local.DatenbankDatei, local.IsActivated, local.IsCustom });
      }
      finally
      {
        Application.Instance.ModeManager.HostGuiMode = ModeManager.GuiMode.Standard;
      }
    }

    [Fact]
    public void ServerSelectionReturnsPickedOrActivatedServers()
    {
      NewInstallation();
      ServerSelectionResult result = null;
      // The rows are titled by host alone, since Pick matches "host2" while Address holds
      // "host2:6001". In this mode, a single ticked server is returned.
      Answer(() => result = FoundationDialogStarter.ShowServerSelectionDialog(DatenbankauswahlAnzeigeModus.EinDatenbankauswahl, false), Pick("host2"));
      Assert.Equal("host2:6001", Assert.Single(result.SelectedServers).Address);
      Answer(() => result = FoundationDialogStarter.ShowServerSelectionDialog(DatenbankauswahlAnzeigeModus.EinDatenpfadauswahl, false), Pick("host1", "host2"));
      // With two ticks, both servers come back in tomain.ini order.
      Assert.Equal(new[] { "host1:6001", "host2:6001" }, result.SelectedServers.Select(x => x.Address));
      Answer(() => result = FoundationDialogStarter.ShowServerSelectionDialog(DatenbankauswahlAnzeigeModus.EinDatenbankauswahl, false), Click("Abbrechen"));
      Assert.Equal(DialogResult.Cancel, result.DialogResult);
      Assert.Empty(result.SelectedServers);
    }

    /// <summary>
    /// dir itself is never created. The first OK fails on the empty name, dir gets the "Keine
    /// Installation" message, and network, which has an extra leading slash, goes through the
    /// login. That login fails once and then succeeds after the installation is created.
    /// </summary>
    [Fact]
    public void InstallationPathIsCheckedAndANetworkPathGoesThroughTheRemoteLogin()
    {
      string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      string installation = Path.Combine(dir, "dorrinex");
      // Putting a slash before the absolute temp path gives a path that starts with two slashes.
      // The dialog treats it as a network path, which routes OK through the login dialog.
      string network = "/" + installation;
      string log = Path.Combine(dir, "Protokolle");
      string nameError = null;
      DorrinexPathDialogResult result = null;
      var captions = Answer(() => result = FoundationDialogStarter.ShowDorrinexPathDialog(log),
        f =>
        {
          // This OK fails validation on the empty name. The dialog stays open, so its ErrorText
          // can be read straight away.
          Click("OK")(f);
          nameError = Get<TextEdit>(f, "textEditBezeichnung").ErrorText;
          Get<TextEdit>(f, "textEditBezeichnung").Text = "Netz";
          Get<ButtonEdit>(f, "buttonEditInstallationPfad").Text = dir;
          // dir holds no installation, so this OK opens "Keine Installation", which is answered by
          // the second step.
          Click("OK")(f);
          Get<ButtonEdit>(f, "buttonEditInstallationPfad").Text = network;
          Click("OK")(f);
        },
        Click("OK"),
        login =>
        {
          Get<TextEdit>(login, "textEditUserName").Text = "admin";
          // the share cannot be reached: the logon fails and the login stays open
          Click("OK")(login);
          // The network path resolves to this local folder, so creating it with an empty
          // tomain.ini between the two clicks makes the second logon succeed. The failed first
          // logon raised "Anmeldung fehlgeschlagen", which is answered by the last step.
          Directory.CreateDirectory(installation);
          File.WriteAllText(Path.Combine(installation, "tomain.ini"), "");
          Click("OK")(login);
        },
        Click("OK"));
      Assert.Equal("Bitte angeben.", nameError);
      Assert.Equal(new[] { "DORRINEX-Installation", "Keine Installation", "Anmeldung an " + network, "Anmeldung fehlgeschlagen" }, captions);
      Assert.Equal(DialogResult.OK, result.DialogResult);
      Assert.Equal(new[] { "Netz", network, log }, new[] { result.Name, result.InstallationPath, result.LogPath });
      Assert.NotNull(result.UncAccess);
      // The log folder is created as part of accepting the dialog.
      Assert.True(Directory.Exists(log));
    }

    [Fact]
    public void FunctionWizardStartsThePickedFunction()
    {
      var functions = new List<PluginFunction> { new PluginFunction { Name = "Sichern" }, new PluginFunction { Name = "Prüfen" } };
      PluginFunction picked = null;
      // Pick matches the function's Name, and Assert.Same then checks that the wizard returns the
      // list's own instance. Cancelling returns null.
      Answer(() => picked = FoundationDialogStarter.ShowFunctionWizard(null, functions), Pick("Prüfen"));
      Assert.Same(functions[1], picked);
      Answer(() => picked = FoundationDialogStarter.ShowFunctionWizard(null, functions), Click("Abbrechen"));
      Assert.Null(picked);
    }
  }
}
