/*
 * Drives the GlobalConfigEigenschaften dialog against the GlobalConfig of Application.Instance and
 * checks what each save does to the configuration and the settings file. The log path gets its
 * folder name appended once, must be absolute, and its folder is created. Invalid mail fields
 * block saving and show their errors on the editors. Valid ones are stored with the password
 * encrypted, and a test mail reaches a local SmtpTestServer. At the end, the shared mail and
 * extended-mode flags are put back for the other tests.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Dorrinex.EnterpriseManager.Foundation.Framework;
using Dorrinex.EnterpriseManager.Foundation.Plugin;
using Dorrinex.EnterpriseManager.Foundation.UI;
using Xunit;
using Application = Dorrinex.EnterpriseManager.Foundation.Framework.Application;

namespace Dorrinex.EnterpriseManager.Tests
{
  [Collection("Application")]
  public class GlobalConfigDialogTests
  {
    static T Get<T>(object form, string name)
    {
      return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    /// <summary>
    /// Clicks save inside ModalDialogCloser.Run and requires its returned list to be empty, so
    /// validation failures must appear as editor ErrorText rather than as message boxes.
    /// </summary>
    static void Save(Form form)
    {
      Assert.Empty(ModalDialogCloser.Run(() => Get<SimpleButton>(form, "simpleButtonSave").PerformClick()));
    }

    [Fact]
    public void SettingsDialogSavesLogPathAndMailSettingsAndSendsTestMail()
    {
      string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      Directory.CreateDirectory(dir);
      Application.Instance.SetCurrentConfiguration("Dialogtest", dir, Path.Combine(dir, "Protokolle"));
      // ExtendedMode is a shared flag and is switched off again at the end.
      Application.Instance.ModeManager.ExtendedMode = true;
      GlobalConfiguration config = Application.Instance.GlobalConfig;
      // Exactly one server in GlobalConfig, so the grid below must show exactly one row.
      config.ServerInfos.Clear();
      config.ServerInfos.Add(new ServerInfo("srv", "srv:6001", "Server", true));

      using (var server = new SmtpTestServer())
      using (var form = new GlobalConfigEigenschaften(config))
      {
        // Showing the form creates its controls, so that the bindings fill the grid before
        // RowCount is read.
        form.Show();
        // the server grid lists the custom servers through the binding source's DataMember
        Assert.Equal(1, Get<GridView>(form, "gridViewServerAuswahl").RowCount);
        var logPath = Get<ButtonEdit>(form, "buttonEditLogFilePath");

        // the log folder name is appended once, and the folder is created
        logPath.Text = dir;
        Save(form);
        // The first save turns dir into dir/Protokolle_Global. Saving that result again leaves it
        // unchanged, so the suffix is not doubled.
        string expected = Path.Combine(dir, "Protokolle_Global");
        Assert.Equal(expected, config.LogFilePfad);
        Assert.True(Directory.Exists(expected));
        logPath.Text = expected;
        Save(form);
        Assert.Equal(expected, config.LogFilePfad);

        // a relative path is rejected and the old one kept
        logPath.Text = "relativ";
        Save(form);
        Assert.Equal("Bitte einen absoluten Pfad angeben.", logPath.ErrorText);
        Assert.Equal(expected, config.LogFilePfad);

        // invalid mail settings block saving and leave the configuration as it was
        Get<CheckEdit>(form, "checkEditEnableMail").Checked = true;
        Get<TextEdit>(form, "textEditMailSender").Text = "kein Absender";
        Get<MemoEdit>(form, "memoEditMailRecipients").Text = "admin@example.org;\r\nfalsch";
        Get<TextEdit>(form, "textEditMailserver").Text = "";
        Get<TextEdit>(form, "textEditMailPort").Text = "";
        Save(form);
        Assert.Equal("Bitte Port eingeben.", Get<TextEdit>(form, "textEditMailPort").ErrorText);
        Assert.Equal("Keine gültige E-Mail-Adresse", Get<TextEdit>(form, "textEditMailSender").ErrorText);
        Assert.Equal("Keine gültige/n E-Mail-Adresse/n: \r\nfalsch", Get<MemoEdit>(form, "memoEditMailRecipients").ErrorText);
        Assert.Equal("Bitte SMTP-Server-Adresse eingeben.", Get<TextEdit>(form, "textEditMailserver").ErrorText);
        // The check box was ticked, but the failed save left MailConfig.Enabled false.
        Assert.False(config.MailConfig.Enabled);

        // valid settings are saved, the dashboard tick too, the password only encrypted
        Get<CheckEdit>(form, "checkEditShowDashboard").Checked = true;
        Get<TextEdit>(form, "textEditMailSender").Text = "emt@example.org";
        Get<MemoEdit>(form, "memoEditMailRecipients").Text = "admin@example.org";
        Get<TextEdit>(form, "textEditMailserver").Text = "127.0.0.1";
        Get<TextEdit>(form, "textEditMailPort").Text = server.Port.ToString();
        // The surrounding spaces are trimmed before the password is encrypted, as the decrypted
        // "geheim" below shows.
        Get<TextEdit>(form, "textEditMailPassword").Text = " geheim ";
        Save(form);
        Assert.True(config.MailConfig.Enabled);
        Assert.Equal(server.Port, config.MailConfig.Port);
        // Application.Load rereads the file, so both this value and ShowDashboard prove that the
        // settings were persisted.
        Assert.Equal("geheim", Application.Load().GlobalConfig.MailConfig.GetDecryptedPassword());
        Assert.True(Application.Load().GlobalConfig.ShowDashboard);
        Assert.DoesNotContain("geheim", File.ReadAllText(Application.SettingsFile));

        // the test mail goes out through the installation's mail log
        Assert.Empty(ModalDialogCloser.Run(() => Get<SimpleButton>(form, "simpleButtonMailTest").PerformClick()));
        Assert.Contains("Diese E-Mail wurde automatisch erzeugt", Assert.Single(server.Mails()));
        form.Close();
      }

      // a stored TLS port other than 587 is loaded as stored
      var tls = new GlobalConfiguration();
      tls.MailConfig.Tls = true;
      tls.MailConfig.Port = 465;
      // The form is only constructed, not shown, so the port field must already be filled by the
      // constructor.
      using (var form = new GlobalConfigEigenschaften(tls))
      {
        Assert.Equal("465", Get<TextEdit>(form, "textEditMailPort").Text);
      }
      // Reset, because config is the shared GlobalConfig and the other tests in the collection
      // expect mail to be disabled.
      config.MailConfig.Enabled = false;
      Application.Instance.ModeManager.ExtendedMode = false;
    }
  }
}
