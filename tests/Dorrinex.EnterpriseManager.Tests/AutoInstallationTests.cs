/*
 * Checks how the auto-installation plugin carries setup settings from a source installation to a
 * target folder. NewSource builds a temporary source with setup.cfg,
 * config/deployment/addeploy.ini (optional) and internet-assistent/isetup.ini. Each test saves to
 * a fresh target, either through the data classes or through the MainUserControl page, and reads
 * the written INI keys back with GetPrivateProfileString. MainUserControl.GuiMode is static and
 * the mobile test changes it, so every test first sets it to Stationary.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Dorrinex.EnterpriseManager.Foundation.Framework.Tools;
using Dorrinex.EnterpriseManager.Plugins.AutoInstallation;
using Xunit;
using Mode = Dorrinex.EnterpriseManager.Plugins.AutoInstallation.PluginUserControl.InstallationMode;

namespace Dorrinex.EnterpriseManager.Tests
{
    public class AutoInstallationTests
    {
        /// <summary>
        /// A GUID in the name gives each call its own folder, so tests never share files; the
        /// folders are not deleted afterwards.
        /// </summary>
        private static string NewDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "autoinst_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A source installation with the three files; isetup.ini without DownloadDir.</summary>
        private static string NewSource(bool withAddeploy = true)
        {
            var src = NewDir();
            // The source setup.cfg has no Scheduler Server, Update Server or IP-Address keys and
            // has an extra SDN key Alt. The assertions can therefore tell which keys a save adds,
            // which it defaults and which it drops.
            File.WriteAllText(Path.Combine(src, "setup.cfg"),
                "[ZMiS Setup]\r\nInstallMode=SEPARAT\r\nScheduler Host=sched01\r\nScheduler Port=8200\r\n" +
                "[WikiHilfe]\r\nHost=wiki01\r\nPort=8110\r\n[SDN]\r\nWeb Host=sdn01\r\nWeb Port=8300\r\nAlt=1\r\n");
            if (withAddeploy)
            {
                Directory.CreateDirectory(Path.Combine(src, "config", "deployment"));
                // Deployment=0 and DeploymentFolder D:\Alt are starting values the tests expect a
                // save to overwrite.
                File.WriteAllText(Path.Combine(src, "config", "deployment", "addeploy.ini"),
                    "[Options]\r\nDeployment=0\r\n[Deployment]\r\nDeploymentFolder=D:\\Alt\r\nMasterFolder=\\\\master\\dorrinex\r\n");
            }
            Directory.CreateDirectory(Path.Combine(src, "internet-assistent"));
            File.WriteAllText(Path.Combine(src, "internet-assistent", "isetup.ini"), "[Update Server]\r\nInstall=1\r\n");
            return src;
        }

        private static string Ini(string file, string section, string key) => WinApi.GetPrivateProfileString(section, key, "-", file); // "-": key missing

        [Fact]
        public void StationaryTargetGetsSeparatSetupAndRelativeDownloadFolder()
        {
            MainUserControl.GuiMode = Mode.Stationary;
            string src = NewSource(), dst = NewDir();
            var addeploy = new AdDeployIniData(Path.Combine(src, "config"), Mode.Stationary);
            var setup = new SetupCfgData(src, Mode.Stationary);
            var isetup = new ISetupIniData(src);
            Assert.True(setup.InstallLocal); // missing key, stationary default
            addeploy.DeploymentActivated = true;
            addeploy.DeploymentFolder = @"E:\Neu";
            isetup.UpdateServerDownloadDir = Path.Combine(dst, "internet-assistent", "Updates");

            // Each SaveFile returns an empty string on success. The addeploy save gets both the
            // target config folder and the source folder, and in stationary mode it writes to the
            // source.
            Assert.Equal("", addeploy.SaveFile(Path.Combine(dst, "config"), src));
            Assert.Equal("", setup.SaveFile(dst));
            Assert.Equal("", isetup.SaveFile(dst));

            // stationary edits addeploy.ini of the source in place
            string srcAddeploy = Path.Combine(src, "config", "deployment", "addeploy.ini");
            // The source file now holds the new values, 1 and E:\Neu, and no addeploy.ini appears
            // under the target.
            Assert.Equal(("1", @"E:\Neu"), (Ini(srcAddeploy, "Options", "Deployment"), Ini(srcAddeploy, "Deployment", "DeploymentFolder")));
            Assert.False(File.Exists(Path.Combine(dst, "config", "deployment", "addeploy.ini")));

            string cfg = Path.Combine(dst, "setup.cfg");
            // InstallMode stays SEPARAT and Scheduler Host is kept. Scheduler Server (0) and
            // Update Server (1) are written although the source had neither.
            Assert.Equal(("SEPARAT", "0", "1", "sched01"), (Ini(cfg, "ZMiS Setup", "InstallMode"), Ini(cfg, "ZMiS Setup", "Scheduler Server"), Ini(cfg, "ZMiS Setup", "Update Server"), Ini(cfg, "ZMiS Setup", "Scheduler Host")));
            // The SDN section keeps host and port, gains an InstallMode copy (SEPARAT) and loses
            // the unknown key Alt.
            Assert.Equal(("sdn01", "8300", "SEPARAT", "-"), (Ini(cfg, "SDN", "Web Host"), Ini(cfg, "SDN", "Web Port"), Ini(cfg, "SDN", "InstallMode"), Ini(cfg, "SDN", "Alt")));
            Assert.Equal(("wiki01", "8110"), (Ini(cfg, "WikiHilfe", "Host"), Ini(cfg, "WikiHilfe", "Port")));

            string iniFile = Path.Combine(dst, "internet-assistent", "isetup.ini");
            // DownloadDir was set to an absolute path under the target's internet-assistent folder
            // and is written relative, as "Updates", compared here without regard to case.
            Assert.Equal("updates", Ini(iniFile, "CONNECTION SETTINGS", "DownloadDir"), StringComparer.OrdinalIgnoreCase);
            Assert.Equal("1", Ini(iniFile, "Update Server", "Install"));
        }

        [Fact]
        public void MobileTargetGetsSingleSetupAndOwnAddeployButNoISetup()
        {
            MainUserControl.GuiMode = Mode.Stationary;
            string src = NewSource(), dst = NewDir();
            using (var page = new MainUserControl())
            {
                // Single throws if the name matches no control or more than one, so a renamed or
                // duplicated control fails the test at once.
                Control Find(string name) => page.Controls.Find(name, true).Single();
                Find("textEditSource").Text = src;
                ((ComboBoxEdit)Find("comboBoxEditMode")).SelectedIndex = 1; // the user picks "Mobil" from the list
                Assert.Equal(Mode.Mobile, MainUserControl.GuiMode);
                Assert.True(((CheckEdit)Find("checkEditRemoteUpdates")).Checked); // missing key, mobile default
                ((CheckEdit)Find("checkEditDeploymentActivated")).Checked = true;
                Find("textEditTarget").Text = dst;
                // Save returns the text shown to the user; this one is the success message.
                Assert.Equal("Die Einstellungen wurden gespeichert.", page.Save());
            }

            string dstAddeploy = Path.Combine(dst, "config", "deployment", "addeploy.ini");
            // In mobile mode addeploy.ini is written into the target. It keeps MasterFolder from
            // the source and sets RemoteUpdates and Deployment to 1.
            Assert.Equal((@"\\master\dorrinex", "1", "1"), (Ini(dstAddeploy, "Deployment", "MasterFolder"), Ini(dstAddeploy, "Options", "RemoteUpdates"), Ini(dstAddeploy, "Options", "Deployment")));
            // The target's addeploy.ini has no DeploymentFolder key at all, so the source's D:\Alt
            // is not carried over.
            Assert.Equal("-", Ini(dstAddeploy, "Deployment", "DeploymentFolder"));
            // The source's own addeploy.ini also ends with Deployment=1, though NewSource wrote 0.
            Assert.Equal("1", Ini(Path.Combine(src, "config", "deployment", "addeploy.ini"), "Options", "Deployment"));

            string cfg = Path.Combine(dst, "setup.cfg");
            // A mobile target becomes a SINGLE installation named after this machine, with update
            // and scheduler servers off and Scheduler Host removed.
            Assert.Equal(("SINGLE", Environment.MachineName, "0", "0", "-"), (Ini(cfg, "ZMiS Setup", "InstallMode"), Ini(cfg, "ZMiS Setup", "IP-Address"), Ini(cfg, "ZMiS Setup", "Update Server"), Ini(cfg, "ZMiS Setup", "Scheduler Server"), Ini(cfg, "ZMiS Setup", "Scheduler Host")));
            // WikiHilfe is switched on and its host becomes this machine, while the port 8110 is
            // kept from the source.
            Assert.Equal(("1", Environment.MachineName, "8110"), (Ini(cfg, "ZMiS Setup", "WikiHilfe"), Ini(cfg, "WikiHilfe", "Host"), Ini(cfg, "WikiHilfe", "Port")));

            Assert.False(File.Exists(Path.Combine(dst, "internet-assistent", "isetup.ini")));
        }

        [Fact]
        public void UnsetDownloadDirIsWrittenBackAsDownload()
        {
            MainUserControl.GuiMode = Mode.Stationary;
            string src = NewSource(), dst = NewDir();
            string srcIni = Path.Combine(src, "internet-assistent", "isetup.ini");
            var isetup = new ISetupIniData(src);
            // The source isetup.ini had no DownloadDir, yet after construction it holds Download,
            // so creating ISetupIniData writes the default into the source file. The property then
            // resolves it under internet-assistent.
            Assert.Equal("Download", Ini(srcIni, "CONNECTION SETTINGS", "DownloadDir"));
            Assert.Equal(Path.Combine(src, "internet-assistent", "Download"), isetup.UpdateServerDownloadDir);

            // An empty download folder is saved as the default Download, not as an empty value.
            isetup.UpdateServerDownloadDir = "";
            Assert.Equal("", isetup.SaveFile(dst));
            Assert.Equal("Download", Ini(Path.Combine(dst, "internet-assistent", "isetup.ini"), "CONNECTION SETTINGS", "DownloadDir"));
        }

        [Fact]
        public void PageSaveShowsMissingAddeployAsErrorText()
        {
            MainUserControl.GuiMode = Mode.Stationary;
            string src = NewSource(withAddeploy: false), dst = NewDir();
            using (var page = new MainUserControl())
            {
                Control Find(string name) => page.Controls.Find(name, true).Single();
                Find("textEditSource").Text = src;
                // LoadSettings reads the source, so the scheduler name comes from the Scheduler
                // Host key of setup.cfg, sched01.
                page.LoadSettings();
                Assert.Equal("sched01", Find("textEditSchedulerName").Text);
                Find("textEditTarget").Text = dst;

                // values that no save writes can't be edited
                Assert.Equal((true, true, false), (((TextBox)Find("textEditSchedulerName")).ReadOnly, ((TextBox)Find("textEditSchedulerPort")).ReadOnly, ((CheckBox)Find("checkEditRemoteUpdates")).AutoCheck));

                string shown = page.Save();
                // The error names the missing source file, built from the source's config folder
                // and deployment\addeploy.ini.
                Assert.Equal($"Die Quelldatei unter \"{Path.Combine(src, "config", @"deployment\addeploy.ini")}\" existiert nicht.", shown);
                Assert.Equal(shown, Find("labelControlErgebnis").Text);
                Assert.False(Find("labelControlErgebnis").Bounds.IntersectsWith(Find("simpleButtonSpeichern").Bounds)); // the text leaves Speichern free
                // setup.cfg is still written to the target, so the addeploy error does not stop
                // the other saves.
                Assert.True(File.Exists(Path.Combine(dst, "setup.cfg")));
            }
        }
    }
}
