/*
 * Checks that the global settings survive a save-and-load round trip through Application.Save,
 * Application.SettingsFile and Application.Load, and that PluginSettings survive the same through
 * their own Save. A fresh Application is pointed at a temporary tomain.ini and given a custom
 * database, a mail host, an encrypted password and feature-level flags before it is saved. The
 * reloaded copy is then compared value by value, including how the ldb sections of tomain.ini
 * become database entries and servers. This file also defines the "Application" collection, which
 * serialises every test that touches Application.Instance or the settings file.
 */
using System.IO;
using System.Linq;
using Dorrinex.EnterpriseManager.Foundation.Framework;
using Dorrinex.EnterpriseManager.Foundation.Plugin;
using Xunit;

namespace Dorrinex.EnterpriseManager.Tests
{
  /// <summary>
  /// Tests that change Application.Instance or the EMT settings file belong to this collection.
  /// </summary>
  [CollectionDefinition("Application", DisableParallelization = true)]
  public class ApplicationCollection
  {
  }

  [Collection("Application")]
  public class FoundationSettingsTests
  {
    [Fact]
    public void SettingsAndPluginSettingsAreSavedAndLoadedAgain()
    {
      string installation = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      Directory.CreateDirectory(installation);
      // The ldb prefix is written in two cases ("ldb_" and "LDB_"), and the variable as both
      // $(zmisdata) and $(ZMISDATA), so the assertions below cover case-insensitive matching.
      // [Allgemein] is not a database section and yields no entry.
      File.WriteAllText(Path.Combine(installation, "tomain.ini"),
        "[Allgemein]\r\nx=1\r\n[ldb_Standard]\r\nServer=dbhost:6001\r\nZMISDATA=\\\\srv\\zmis\r\nAccessPath=$(zmisdata)\\db\r\nDataPath=$(ZMISDATA)\\daten\r\nServerPath=D:\\zmis\\db\r\n" +
        "[LDB_Bäckerei]\r\nServer=dbhost:6001\r\nAccessPath=C:\\test\\db\r\n", System.Text.Encoding.GetEncoding(1252)); // Windows-ANSI

      // This is a separate Application rather than Instance, yet Save still writes the shared
      // SettingsFile.
      var app = new Application();
      app.SetCurrentConfiguration("Haupt", installation, Path.Combine(installation, "Protokolle"));
      app.GlobalConfig.DatenbankInfos.Add(new DatenbankInfo(-1, new DatenbankHaupteintrag(-1, "Eigen", "other:6002", @"E:\s", @"E:\a", @"E:\d"), "Meine", "", "", false, true));
      app.GlobalConfig.MailConfig.Host = "127.0.0.1";
      app.GlobalConfig.MailConfig.SetAndEncryptPassword("geheim!");
      app.Level = PluginEnums.FeatureLevel.Silver | PluginEnums.FeatureLevel.Advanced;
      app.Save();

      // The password must appear in the file only in encrypted form, while GetDecryptedPassword
      // after Load gives back the plain text.
      Assert.DoesNotContain("geheim!", File.ReadAllText(Application.SettingsFile));
      var loaded = Application.Load();
      Assert.Equal(installation, loaded.CurrentConfiguration.InstallationPfad);
      Assert.Equal("geheim!", loaded.GlobalConfig.MailConfig.GetDecryptedPassword());
      Assert.True(loaded.Level.HasFlag(PluginEnums.FeatureLevel.Advanced));
      Assert.False(loaded.Level.HasFlag(PluginEnums.FeatureLevel.Support));

      // the installation's databases from tomain.ini with $(ZMISDATA) expanded, then the custom ones
      var all = loaded.AllDatabaseInfos;
      // Sections come first in file order, then the custom entry. The custom entry's Name is its
      // main entry's "Eigen", not its custom name "Meine".
      Assert.Equal(new[] { "Standard", "Bäckerei", "Eigen" }, all.Select(x => x.Name));
      Assert.Equal(@"C:\test\db", all[1].AccessPfad);
      // The ZMISDATA key of the Standard section expands to \\srv\zmis, which gives \\srv\zmis\db
      // and \\srv\zmis\daten.
      Assert.Equal(@"\\srv\zmis\db", all[0].AccessPfad);
      Assert.Equal(@"\\srv\zmis\daten", all[0].DatenPfad);
      Assert.Equal("other:6002", all[2].ServerName);
      Assert.True(all[2].IsCustom && !all[0].IsCustom);
      // Both sections name dbhost:6001 and yield a single server. The custom entry's other:6002 is
      // not part of CurrentConfiguration.
      Assert.Equal(new[] { "dbhost:6001" }, loaded.CurrentConfiguration.ServerInfos.Select(x => x.Address));

      var settings = new PluginSettings("SettingsTest");
      settings.Add(new PluginSetting(PluginSettingType.List, "selectedPaths", new[] { "a", "b" }));
      settings.Save();
      var again = new PluginSettings("SettingsTest");
      // A new PluginSettings with the same name reads back what was saved. A key that was never
      // added gives null.
      Assert.Equal(new[] { "a", "b" }, again["selectedPaths"].GetValues());
      Assert.Null(again["other"]);
      again["selectedPaths"].ClearValues();
      // ClearValues followed by AddValueRange replaces the whole list, so after saving only "c" is
      // loaded.
      again["selectedPaths"].AddValueRange(new[] { "c" });
      again.Save();
      Assert.Equal(new[] { "c" }, new PluginSettings("SettingsTest")["selectedPaths"].GetValues());
    }
  }
}
