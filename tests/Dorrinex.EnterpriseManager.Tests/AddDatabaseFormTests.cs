/*
 * Drives the add-database dialog through its OK button until it accepts a custom entry. Empty
 * fields keep it open with an error text, and a data path with a $(ZMISDATA) placeholder is
 * refused as not absolute. A folder without objects.dat and a folder already used by an entry each
 * give one message, and then the filled form yields a custom DatenbankInfo. The test sits in the
 * "Application" collection because it briefly adds an entry to the shared Application.Instance
 * global config. The form's controls are private, so they are reached by reflection.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Dorrinex.EnterpriseManager.Foundation.Plugin;
using Dorrinex.EnterpriseManager.Foundation.UI;
using Xunit;
using Application = Dorrinex.EnterpriseManager.Foundation.Framework.Application;

namespace Dorrinex.EnterpriseManager.Tests
{
  [Collection("Application")]
  public class AddDatabaseFormTests
  {
    /// <summary>
    /// Reads a private instance field by its name. GetField gives null for a name that doesn't
    /// exist, so a renamed control makes this throw NullReferenceException instead of failing an
    /// assertion.
    /// </summary>
    static T Get<T>(object form, string name)
    {
      return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    [Fact]
    public void NewCustomDatabaseIsValidatedAndCreated()
    {
      string db = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      Directory.CreateDirectory(db);
      DatenbankInfo database = null;
      using (var form = new AddDatabaseForm(ref database))
      {
        form.Show();
        SimpleButton ok = Get<SimpleButton>(form, "simpleButtonOk");

        // empty fields keep the dialog open with their errors
        Assert.Empty(ModalDialogCloser.Run(() => ok.PerformClick()));
        Assert.Equal("Bitte angeben.", Get<TextEdit>(form, "textEditName").ErrorText);
        Assert.True(form.Visible);
        Assert.Null(form.Database);

        Get<TextEdit>(form, "textEditCustomName").Text = "Meine Datenbank";
        Get<TextEdit>(form, "textEditName").Text = "Eigen";
        Get<TextEdit>(form, "textEditServer").Text = "dbserver";
        Get<TextEdit>(form, "textEditPort").Text = "6002";
        Get<ButtonEdit>(form, "buttonEditServerPath").Text = db;
        Get<ButtonEdit>(form, "buttonEditAccessPath").Text = db;
        Get<ButtonEdit>(form, "buttonEditDataPath").Text = "$(ZMISDATA)\\daten";
        Assert.Empty(ModalDialogCloser.Run(() => ok.PerformClick()));
        Assert.Equal("Bitte absoluten Pfad eingeben.", Get<ButtonEdit>(form, "buttonEditDataPath").ErrorText);

        // without objects.dat, or with the path of an existing entry, the entry is refused
        Get<ButtonEdit>(form, "buttonEditDataPath").Text = db;
        // The folder exists but has no objects.dat yet, so exactly one message is expected. The
        // next line creates that file, which removes this reason for the refusal.
        Assert.Equal(new[] { "Fehlende Datenbankdatei" }, ModalDialogCloser.Run(() => ok.PerformClick()));
        File.WriteAllText(Path.Combine(db, "objects.dat"), "");
        // The existing entry points at the same folder, once upper-cased, and the form still
        // refuses the new entry as a duplicate.
        var existing = new DatenbankInfo(-1, new DatenbankHaupteintrag(-1, "Alt", "x:1", db, db.ToUpper(), db), "Alt", "", "", false, true);
        Application.Instance.GlobalConfig.DatenbankInfos.Add(existing);
        try
        {
          Assert.Equal(new[] { "Doppelter Eintrag" }, ModalDialogCloser.Run(() => ok.PerformClick()));
        }
        finally
        {
          // Removing the entry in finally restores the shared global list even when the assertion
          // fails, so later tests in the collection don't see it.
          Application.Instance.GlobalConfig.DatenbankInfos.Remove(existing);
        }
        Assert.True(form.Visible);

        // The form is unchanged since the refused click; only the duplicate has gone, so this
        // click succeeds.
        Assert.Empty(ModalDialogCloser.Run(() => ok.PerformClick()));
        Assert.Equal(DialogResult.OK, form.DialogResult);
        Assert.True(form.Database.IsCustom);
        // The custom entry is expected to be tied to no main entry, shown by ToMainIndex -1.
        Assert.Equal(-1, form.Database.ToMainIndex);
        Assert.Equal("Meine Datenbank", form.Database.CustomName);
        // Server and port are joined with a colon: "dbserver" and "6002" give "dbserver:6002".
        Assert.Equal("dbserver:6002", form.Database.ServerName);
        Assert.Equal(db, form.Database.AccessPfad);
      }
    }
  }
}
