/*
 * Tests the data migration between two installations, both through MigrationBO directly and
 * through the plugin's page. Each test builds source and target installations in temp folders and
 * writes tomain.ini, config and data files into them. NewMigration also points the shared
 * application at a separate log folder, so the migration log can be found afterwards. The direct
 * test calls Validate, then CheckIfToMainSeparateItems, then MigrateAll, mirroring the page's
 * check-then-start flow. The page test instead clicks buttons and polls with WaitFor, because the
 * tree loads and the copy runs in the background.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Dorrinex.EnterpriseManager.Foundation.Plugin;
using Dorrinex.EnterpriseManager.Plugins.Datenumzug;
using Xunit;
using EmtApp = Dorrinex.EnterpriseManager.Foundation.Framework.Application;

namespace Dorrinex.EnterpriseManager.Tests
{
    /// <summary>
    /// Shares the Application collection so it never runs in parallel with other classes that
    /// switch the current configuration.
    /// </summary>
    [Collection("Application")]
    public class DatenumzugTests
    {
        /// <summary>
        /// The "N" format gives hex digits without dashes; ten of them keep the name short while
        /// making clashes between runs unlikely.
        /// </summary>
        private static string NewDir()
        {
            // lowercase: MigrationBO lowercases the target paths
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "umzug" + Guid.NewGuid().ToString("N").Substring(0, 10))).FullName;
        }

        private static string PathOf(string root, string relativePath)
        {
            // The tests write relative paths with backslashes; these become the platform
            // separator, so "config\\a.ini" also works where the separator is '/'.
            return Path.Combine(root, relativePath.Replace('\\', Path.DirectorySeparatorChar));
        }

        private static void Write(string root, string relativePath, string text = "x")
        {
            // Missing parent folders are created first, so any nested relative path can be written
            // in one call.
            Directory.CreateDirectory(Path.GetDirectoryName(PathOf(root, relativePath)));
            File.WriteAllText(PathOf(root, relativePath), text);
        }

        /// <summary>An installation with the folders every installation has.</summary>
        private static string NewInstallation()
        {
            string dir = NewDir();
            foreach (var folder in new[] { "config", "vorlagen", "daten", "cms", "db", "listen", "rechnungen" })
                Directory.CreateDirectory(Path.Combine(dir, folder));
            return dir;
        }

        private static MigrationBO NewMigration(string source, string target, string logDir, params string[] selectedPaths)
        {
            // The log folder becomes the current configuration's folder; the migration test later
            // searches it for Datenumzug_*.log.
            EmtApp.Instance.SetCurrentConfiguration("DatenumzugTests", logDir, logDir);
            // A uniquely named settings store per call keeps one test's selection out of
            // another's.
            var settings = new PluginSettings("DatenumzugTests" + Guid.NewGuid().ToString("N"));
            // Without selected paths no setting is added, so only the mandatory items are in
            // scope.
            if (selectedPaths.Length > 0)
                settings.Add(new PluginSetting(PluginSettingType.List, MigrationBO.Setting_SelectedPaths, selectedPaths));
            // The settings are passed by ref, so GetNewInstance may replace the object.
            var bo = MigrationBO.GetNewInstance(source, target, ref settings);
            // Matches the [ldb_StandardDb] section written into the tests' tomain.ini files.
            bo.DatabaseSection = "StandardDb";
            return bo;
        }

        [Fact]
        public void MigrateAll_CopiesMandatoryAndSelected_SkipsBlacklisted_RedirectsDeviantPath_NumbersExisting_WritesLog()
        {
            string source = NewInstallation(), target = NewInstallation(), logDir = NewDir();
            // the source keeps its database elsewhere, the target where it belongs: it goes to the target's db folder
            Write(source, "tomain.ini", "[ldb_StandardDb]\r\nDataPath=$(ZMISDATA)\\daten\r\nCMSPath=$(ZMISDATA)\\cms\r\nAccessPath=$(ZMISDATA)\\dbalt\r\n");
            // Both files sit in the source's deviant AccessPath folder dbalt; objects.dat is
            // expected in the target's db folder.
            Write(source, "dbalt\\objects.dat");
            Write(source, "dbalt\\objects.idx");
            // the target keeps its CMS data elsewhere: the source's cms folder goes there
            Directory.CreateDirectory(Path.Combine(target, "cmsneu"));
            Write(target, "tomain.ini", "[ldb_StandardDb]\r\nCMSPath=" + Path.Combine(target, "cmsneu") + "\r\n");
            // The same file exists on both sides: the target's copy must survive and the source's
            // must arrive under a numbered name.
            Write(source, "config\\a.ini", "neu");
            Write(target, "config\\a.ini", "alt");
            Write(source, "config\\sub\\b.ini");
            // Only isetup.ini of this folder is expected in the target; anderes.ini is asserted
            // absent.
            Write(source, "internet-assistent\\isetup.ini");
            Write(source, "internet-assistent\\anderes.ini");
            Write(source, "daten\\d.txt");
            // The remotecontrol data under daten is expected to be left out even though the rest
            // of daten is copied.
            Write(source, "daten\\remotecontrol\\datasetscheduledata.xml");
            Write(source, "cms\\c.txt");
            // The extra folder holds 2048 + 1 + 1 = 2050 bytes, which is 2 in whole KB, the size
            // asserted after Validate.
            Write(source, "extra\\e.txt", new string('x', 2048));
            Write(source, "extra\\Umsatz.rpt");
            DateTime lastYear = DateTime.Now.AddYears(-1);
            // Backdated a year, so the copy's time can be told apart from the moment of copying.
            File.SetLastWriteTime(PathOf(source, "extra\\Umsatz.rpt"), lastYear);
            // a folder with capitals is found too, as Windows finds it
            Write(source, "extra\\Archiv2024\\Q1.Rpt");
            // Neither mandatory nor selected, so it must not reach the target.
            Write(source, "andere\\o.txt");
            // The target's config is empty, so the arrival of the source's appSettings entry can
            // be detected.
            Write(source, "dorrinex.exe.config", "<configuration><appSettings><add key=\"LmgUser\" value=\"anna\" /></appSettings></configuration>");
            Write(target, "dorrinex.exe.config", "<configuration />");
            Directory.CreateDirectory(Path.Combine(target, "daten", "lmq"));

            // A selected folder is given with a trailing backslash, the same form the page test
            // finds saved.
            var bo = NewMigration(source, target, logDir, "extra\\");
            bo.StopDorrinexServices = true;
            // The calls run on the test thread; a ref parameter needs a variable, so a null local
            // is passed.
            BackgroundWorker noWorker = null;
            Assert.True(bo.Validate(ref noWorker), string.Join("; ", bo.ErrorMessages.Select(x => x.Message)));
            // checking again, as Starten does after Prüfen, counts the selection (2 KB) once
            Assert.True(bo.Validate(ref noWorker));
            Assert.Equal(2UL, bo.SelectedDirSizeToCopy);
            // neither ini has a deviant data path, the CMS path is deviant
            Assert.True(bo.CheckIfToMainSeparateItems("StandardDb", out string tomainErrors), tomainErrors);
            // On failure the message lists each error as name and text.
            Assert.True(bo.MigrateAll(false, ref noWorker), string.Join("; ", bo.ErrorMessages.Select(x => x.Name + ": " + x.Message)));

            Assert.Equal("alt", File.ReadAllText(PathOf(target, "config\\a.ini")));
            // The existing target file keeps its name, and the incoming one gets the suffix (1).
            Assert.Equal("neu", File.ReadAllText(PathOf(target, "config\\a(1).ini")));
            // cmsneu\c.txt shows the cms folder redirected to the target's CMSPath; db\objects.dat
            // shows dbalt landing in the target's db folder.
            foreach (var copied in new[] { "config\\sub\\b.ini", "internet-assistent\\isetup.ini", "daten\\d.txt", "cmsneu\\c.txt", "extra\\e.txt", "extra\\archiv2024\\q1.rpt", "db\\objects.dat" })
                Assert.True(File.Exists(PathOf(target, copied)), copied);
            // the copy keeps the source file's time (the name arrives lower-cased, as MigrationBO writes it)
            Assert.Equal(lastYear, File.GetLastWriteTime(PathOf(target, "extra\\umsatz.rpt")));
            // cms\c.txt being absent shows the source's CMS files did not also land in the
            // target's own cms folder.
            foreach (var notCopied in new[] { "internet-assistent\\anderes.ini", "daten\\remotecontrol\\datasetscheduledata.xml", "cms\\c.txt", "andere\\o.txt" })
                Assert.False(File.Exists(PathOf(target, notCopied)), notCopied);
            // the OneClick login settings went from the source's dorrinex.exe.config into the target's
            Assert.Contains("anna", File.ReadAllText(PathOf(target, "dorrinex.exe.config")));
            // Exactly one log file below the log folder must contain the start marker of the copy.
            string log = Directory.GetFiles(logDir, "Datenumzug_*.log", SearchOption.AllDirectories).Select(File.ReadAllText).Single(x => x.Contains("Start des Kopiervorgangs"));
            Assert.Contains("Datei kopieren: ", log);
            Assert.Contains("Portaldaten migriert.", log);
            bo.Dispose();
        }

        [Fact]
        public void Validate_ReportsMissingTomainIni_CompareTargetToSourceStand()
        {
            // Only the target gets a tomain.ini, so Validate must fail on the source's missing one
            // with an error that blocks continuing.
            string source = NewInstallation(), target = NewInstallation(), logDir = NewDir();
            Write(target, "tomain.ini", "[ldb_StandardDb]\r\n");
            var bo = NewMigration(source, target, logDir);
            BackgroundWorker noWorker = null;
            Assert.False(bo.Validate(ref noWorker));
            var error = bo.ErrorMessages.Single(x => x.Type == ErrorMessage.ErrorType.TomainIni);
            Assert.Equal("StandardDb Quellsystem", error.Name);
            Assert.StartsWith("Tomain.ini unter", error.Message);
            Assert.False(error.CanContinue);
            // WMI reaches this machine only
            Assert.Equal(MigrationBO.RemoteAccessResult.Successful, bo.CheckRemoteConnection(bo.SourceLoginData));
            // An unknown host name yields Unavailable rather than a failed login.
            Assert.Equal(MigrationBO.RemoteAccessResult.Unavailable, bo.CheckRemoteConnection(new HostLoginData("anderer-rechner", "", "", "", false)));

            // SW-Stand: the first digit is the month, the rest the year; the year counts first
            Assert.Equal(-2, bo.CompareTargetToSourceStand());
            Write(source, "setup.ini", "[Master Setup]\r\nSW-Stand=Stand 325\r\n");
            Assert.Equal(-2, bo.CompareTargetToSourceStand());
            // The source is Stand 325, that is month 3 of year 25. STAND 325 gives 0, so the case
            // is ignored. 425 gives 1 and 225 gives -1, the later and earlier month of the same
            // year. 924 gives -1, since its year 24 outweighs month 9. 126 gives 1, since year 26
            // wins.
            foreach (var stand in new[] { Tuple.Create("STAND 325", 0), Tuple.Create("Stand 425", 1), Tuple.Create("Stand 225", -1), Tuple.Create("Stand 924", -1), Tuple.Create("Stand 126", 1) })
            {
                Write(target, "setup.ini", "[Master Setup]\r\nSW-Stand=" + stand.Item1 + "\r\n");
                Assert.Equal(stand.Item2, bo.CompareTargetToSourceStand());
            }
            bo.Dispose();
        }

        [Fact]
        public void TreeNodes_ListImmediateChildrenOnce_ReturnSelectedItems()
        {
            string source = NewInstallation(), logDir = NewDir();
            Write(source, "extra\\e.txt");
            Write(source, "extra\\unter\\u.txt");
            // Called only to switch the current configuration; the business object is disposed at
            // once.
            NewMigration(source, NewInstallation(), logDir).Dispose();
            // A null parent makes extra a root node whose relative paths start below source.
            var extra = new TreeListNodeFileSystemDir(null, source, "extra", TreeListNodeFileSystemItem.ChildrenLoadMode.LoadTree);
            // the loaded children hold the file already; it is listed once, by its path below the root
            Assert.Equal(new[] { "extra\\unter", "extra\\e.txt" }, extra.GetImmediateChildren().Select(x => x.RelativePath));

            var items = new TreeListNodeFileSystemItems { extra };
            extra.Children.Single(x => x.Name == "unter").Selected = true;
            // The selected folder brings its parent and its file, but not the unselected sibling
            // e.txt.
            Assert.Equal(new[] { "extra", "extra\\unter", "extra\\unter\\u.txt" }, items.GetSelectedItems().Select(x => x.RelativePath));
        }

        /// <summary>
        /// Messages are pumped every 10 ms so background work reporting through the UI thread can
        /// finish; after 20 seconds the final Assert fails instead of hanging.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            var end = DateTime.Now.AddSeconds(20);
            while (!condition() && DateTime.Now < end)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(condition());
        }

        private static TreeListNode FindNode(System.Collections.Generic.IEnumerable<TreeListNode> nodes, string name)
        {
            // Depth-first by the Name cell: the first match at any depth, or null when there is
            // none.
            return nodes.Select(n => name.Equals(n.GetValue("Name")) ? n : FindNode(n.Nodes, name)).FirstOrDefault(n => n != null);
        }

        [Fact]
        public void Page_ShowsSourceTreeWithFixedMandatoryItems_CopiesSelection_RefusesToCloseWhileBusy_SavesSettings()
        {
            string source = NewInstallation(), target = NewInstallation(), logDir = NewDir();
            Write(source, "tomain.ini", "[ldb_StandardDb]\r\n");
            Write(target, "tomain.ini", "[ldb_StandardDb]\r\n");
            Write(source, "config\\a.ini");
            Write(source, "internet-assistent\\isetup.ini");
            Write(source, "extra\\e.txt");
            Write(source, "andere\\o.txt");
            Write(source, "dorrinex.exe.config", "<configuration />");
            Write(target, "dorrinex.exe.config", "<configuration />");
            Directory.CreateDirectory(Path.Combine(target, "daten", "lmq"));
            // first start: the target is the current installation, the source stays empty until the user types one
            string other = NewInstallation();
            Write(other, "tomain.ini", "[ldb_StandardDb]\r\n");
            // The current installation is a third one, with logs going to logDir; neither source
            // nor target is current.
            EmtApp.Instance.SetCurrentConfiguration("DatenumzugTests", other, logDir);
            var plugin = new Datenumzug();
            var page = plugin.CreateUserControl();
            // Initialize follows CreateUserControl, the order used throughout these tests.
            plugin.Initialize();
            var sourceEdit = (DevExpress.XtraEditors.ButtonEdit)page.Controls.Find("buttonEditSource", true).Single();
            Assert.Equal("", sourceEdit.Text);
            sourceEdit.Text = source;
            // Commits the typed text; the wait below lasts until the tree's DataSource is set
            // again.
            page.ValidateChildren();
            var tree = (TreeList)page.Controls.Find("treeListFolders", true).Single();
            WaitFor(() => tree.DataSource != null);
            var check = tree.Columns["Selected"];
            // Two root nodes: the mandatory group ticked and the optional group unticked.
            Assert.Equal(new object[] { true, false }, tree.Nodes.Select(n => n.GetValue(check)));
            var config = FindNode(tree.Nodes[0].Nodes, "config");
            config.SetValue(check, false);
            // Unticking a mandatory item is refused, so the value stays true.
            Assert.Equal(true, config.GetValue(check));
            // config is listed under the mandatory root only.
            Assert.Null(FindNode(tree.Nodes[1].Nodes, "config"));
            FindNode(tree.Nodes[1].Nodes, "extra").SetValue(check, true);
            // the tick survives choosing another target
            page.Controls.Find("buttonEditTarget", true).Single().Text = target;
            page.ValidateChildren();
            WaitFor(() => tree.DataSource != null);
            Assert.Equal(true, FindNode(tree.Nodes[1].Nodes, "extra").GetValue(check));

            ((Button)page.Controls.Find("simpleButtonStart", true).Single()).PerformClick();
            // The page refuses to close while the copy runs.
            Assert.False(plugin.TryDestroyUserControl());
            var cancel = page.Controls.Find("simpleButtonCancel", true).Single();
            // Cancel turns disabled once the run has ended.
            WaitFor(() => !cancel.Enabled);
            var grid = (DevExpress.XtraGrid.GridControl)page.Controls.Find("gridControlErrors", true).Single();
            Assert.Empty((System.Collections.IList)grid.DataSource);
            // the error list's columns share its width by their Width (250, 500), as DevExpress's grid view does
            var errorList = grid.Controls.OfType<DataGridView>().Single();
            var errorColumns = errorList.Columns.Cast<DataGridViewColumn>().Select(c => c.Width).ToList();
            // The columns fill the width left after the row headers to within 3 pixels, and the
            // second is about twice the first.
            Assert.InRange(errorList.ClientSize.Width - errorList.RowHeadersWidth - errorColumns.Sum(), 0, 3);
            Assert.InRange(errorColumns[1] - 2 * errorColumns[0], -2, 2);
            var mainBar = (DevExpress.XtraEditors.ProgressBarControl)page.Controls.Find("progressBarMain", true).Single();
            // At the end the main bar stands at 3 of 3.
            Assert.True(mainBar.Maximum == 3 && mainBar.Position == 3, mainBar.Position + "/" + mainBar.Maximum);
            Assert.True(File.Exists(PathOf(target, "config\\a.ini")) && File.Exists(PathOf(target, "extra\\e.txt")));
            Assert.False(File.Exists(PathOf(target, "andere\\o.txt")));

            // Closing the idle page saves its settings, which a fresh PluginSettings named
            // Datenumzug reads back: the ticked folder and the source path.
            Assert.True(plugin.TryDestroyUserControl());
            var saved = new PluginSettings("Datenumzug");
            Assert.Equal(new[] { "extra\\" }, saved[MigrationBO.Setting_SelectedPaths].GetValues());
            Assert.Equal(new[] { source }, saved[MigrationBO.Setting_SourceDir].GetValues());
        }
    }
}
