/*
 * Tests the page that shows an installation's ini file in a DevExpress VGridControl, with one
 * category row per section and a child row per key. Only changed values are written back, through
 * the ini helpers. The first test reaches the page through the plug-in exported via MEF and edits
 * it through the UI. The second drives CanClose's unsaved-changes prompt with ModalDialogCloser,
 * and the third checks read-only display. Lines is both the fixture written to each temporary
 * installation and the expected file content after a save.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using Dorrinex.App.Global.IniSettings;
using Dorrinex.EnterpriseManager.Foundation.Framework.Tools;
using Dorrinex.EnterpriseManager.Foundation.Plugin;
using Xunit;
using EmtApplication = Dorrinex.EnterpriseManager.Foundation.Framework.Application;

namespace Dorrinex.EnterpriseManager.Tests
{
    [Collection("Application")]
    public class IniSettingsTests
    {
        /// <summary>
        /// The fixture holds a comment, a blank line, spaces around "=" and a quoted value. The
        /// line-by-line comparisons show that all of these survive a save, while the grid displays
        /// the quoted value without its quotes.
        /// </summary>
        static readonly string[] Lines = { "; DORRINEX-Optionen", "[Allgemein]", "Sprache = de", "Mandant=1", "", "[Drucken]", "Vorschau=\"ja\"", "Drucker=PDF" };

        static string NewInstallation(string fileName)
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.WriteAllLines(Path.Combine(dir, fileName), Lines);
            return dir;
        }

        /// <summary>
        /// Flattens the control tree in pre-order, each control before its children, so nested
        /// editors and buttons can be found by type.
        /// </summary>
        static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        [Fact]
        public void Plugin_ShowsTheInstallationsOptions_SavesTheChangedValueOnly()
        {
            string inst = NewInstallation("dorrinex.ini");
            // The configuration name is remembered here and restored in finally, because the page
            // reads the installation from the shared Instance. The temporary folder serves as both
            // the installation path and the log path.
            string previous = EmtApplication.Instance.CurrentConfigurationName;
            EmtApplication.Instance.SetCurrentConfiguration("IniSettingsTests", inst, inst);
            try
            {
                // The catalog holds only the assembly that contains UserControlMain. The plug-in
                // is then chosen by its "Name" metadata, which is its navigation path.
                using (var container = new CompositionContainer(new AssemblyCatalog(typeof(UserControlMain).Assembly)))
                using (var form = new Form())
                {
                    var plugin = container.GetExports<IEnterpriseManagerPlugin, IDictionary<string, object>>()
                        .Single(e => (string)e.Metadata["Name"] == @"DORRINEX-Installation\DORRINEX-Optionen").Value;
                    var page = plugin.CreateUserControl();
                    form.Controls.Add(page);
                    form.Show();
                    var grid = All(page).OfType<VGridControl>().Single();
                    Assert.Equal(new[] { "Allgemein", "Drucken" }, grid.Rows.Select(r => r.Properties.Caption));
                    Assert.Equal(new[] { "Sprache", "Mandant" }, grid.Rows.ElementAt(0).ChildRows.Select(r => r.Properties.Caption));
                    Assert.Equal("ja", grid.Rows.ElementAt(1).ChildRows.ElementAt(0).Properties.Value);

                    // Only the editor showing "PDF" is changed. The assertion below then expects
                    // the Drucker line to be the file's only changed line.
                    All(grid).OfType<BaseEdit>().Single(e => e.Text == "PDF").Text = "Laser";
                    All(page).OfType<SimpleButton>().Single(b => b.Text == "Speichern").PerformClick();
                    Assert.Equal(Lines.Select(l => l == "Drucker=PDF" ? "Drucker=Laser" : l), File.ReadAllLines(Path.Combine(inst, "dorrinex.ini")));
                    // After saving, nothing is pending, so TryDestroyUserControl succeeds and
                    // disposes the page.
                    Assert.True(plugin.TryDestroyUserControl());
                    Assert.True(page.IsDisposed);
                }
            }
            finally
            {
                EmtApplication.Instance.CurrentConfigurationName = previous;
            }
        }

        [Fact]
        public void CanClose_AsksOnlyWithChanges_CancelKeepsThem_NoDropsThem_YesSavesThem()
        {
            string inst = NewInstallation("dorrinex.ini");
            string file = Path.Combine(inst, "dorrinex.ini");
            // With an empty file name, the page works on dorrinex.ini, as the read at the end
            // shows. The final true is the flag that the read-only test passes as false.
            using (var page = new UserControlMain(SettingsBO.DorrinexOptionMode.DorrinexWizard, inst, "", true))
            {
                var grid = All(page).OfType<VGridControl>().Single();
                // The second child of Allgemein is Mandant, whose value starts as "1".
                var row = grid.Rows.ElementAt(0).ChildRows.ElementAt(1);
                bool canClose = false;
                Assert.Empty(ModalDialogCloser.Run(() => canClose = page.CanClose()));
                Assert.True(canClose);

                // SetCellValue changes the value only in the grid, and the file is not touched
                // until a save.
                grid.SetCellValue(row, grid.FocusedRecord, "2");
                // Cancel keeps the page open and the edit in place, so the value is still "2".
                Assert.Equal(new[] { "EMT: Nicht gespeicherte Änderungen" }, ModalDialogCloser.Run(() => canClose = page.CanClose(), DialogResult.Cancel));
                Assert.False(canClose);
                Assert.Equal("2", row.Properties.Value);

                // No discards the edit, so the row goes back to "1" and the file still equals
                // Lines.
                ModalDialogCloser.Run(() => canClose = page.CanClose(), DialogResult.No);
                Assert.True(canClose);
                Assert.Equal("1", row.Properties.Value);
                Assert.Equal(Lines, File.ReadAllLines(file));

                grid.SetCellValue(row, grid.FocusedRecord, "3");
                // Yes writes the value to the file. Once saved, nothing is pending, so the last
                // CanClose raises no prompt.
                ModalDialogCloser.Run(() => canClose = page.CanClose(), DialogResult.Yes);
                Assert.True(canClose);
                Assert.Equal("3", WinApi.GetPrivateProfileString("Allgemein", "Mandant", "", file));
                Assert.Empty(ModalDialogCloser.Run(() => canClose = page.CanClose()));
            }
        }

        [Fact]
        public void WithoutAdvancedFlag_TheNamedFilesOptionsAreReadOnly()
        {
            string inst = NewInstallation("andere.ini");
            using (var page = new UserControlMain(SettingsBO.DorrinexOptionMode.DorrinexWizard, inst, "andere.ini", false))
            {
                var grid = All(page).OfType<VGridControl>().Single();
                // A named file is read instead of dorrinex.ini, so the PDF value comes from
                // andere.ini.
                Assert.Equal("PDF", grid.Rows.ElementAt(1).ChildRows.ElementAt(1).Properties.Value);
                // Without the flag, every key row is read-only and the save button is disabled.
                Assert.All(grid.Rows.SelectMany(r => r.ChildRows), r => Assert.True(r.Properties.ReadOnly));
                Assert.False(All(page).OfType<SimpleButton>().Single(b => b.Text == "Speichern").Enabled);
            }
        }
    }
}
