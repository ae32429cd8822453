/*
 * Exercises the database-paths plugin page against throwaway installations. Each installation is a
 * temp folder holding a tomain.ini, and that folder is made the shared application's current
 * configuration. The plugin's user control is then hosted in a shown form, and its DevExpress text
 * edits are read back by control name. The test covers the standard database's resolved paths,
 * switching to another database through the modal selection dialog, and an installation with no
 * standard database. The finally block restores the previous configuration name, because every
 * class in the Application collection shares the same application instance.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dorrinex.EnterpriseManager.Plugins.DatenbankPfade;
using Xunit;
using EmtApplication = Dorrinex.EnterpriseManager.Foundation.Framework.Application;

namespace Dorrinex.EnterpriseManager.Tests
{
    /// <summary>
    /// The xUnit collection makes these tests run one after another with the other classes that
    /// switch the shared application's configuration.
    /// </summary>
    [Collection("Application")]
    public class DatenbankPfadeTests
    {
        /// <summary>
        /// Every &lt;inst&gt; placeholder becomes the new folder's full path, so assertions can
        /// build expected paths from the returned directory.
        /// </summary>
        static string NewInstallation(string tomain)
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.WriteAllText(Path.Combine(dir, "tomain.ini"), tomain.Replace("<inst>", dir));
            return dir;
        }

        static string Field(Control page, string name)
        {
            // Find searches nested controls and Single throws unless exactly one carries the name;
            // EditValue is cast as-is, so an unset edit yields null, which the last assertion
            // depends on.
            return (string)((DevExpress.XtraEditors.TextEdit)page.Controls.Find(name, true).Single()).EditValue;
        }

        static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            // Depth-first with each parent before its descendants; for example, a panel P holding
            // button B yields P then B. ToolStrip items are not controls, so callers read Items
            // themselves.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        [Fact]
        public void PageShowsThePathsOfTheStandardDatabase_OrNothingWithoutOne()
        {
            // With inst as the folder, the standard database's $(ZMISDATA)\data resolves to
            // inst\daten\data, while Archiv's paths are absolute under inst\archiv.
            string inst = NewInstallation(
                "[ldb_Archiv]\r\nServerPath=<inst>\\archiv\\access\r\nAccessPath=<inst>\\archiv\\access\r\nDataPath=<inst>\\archiv\\data\r\n" +
                // The standard database has a server path but no access path: its paths are found by the server path.
                "[ldb_Standard Mandant]\r\nZMISDATA=<inst>\\daten\r\nServer=db1:5000\r\nServerPath=$(ZMISDATA)\\server\r\n" +
                "DataPath=$(ZMISDATA)\\data\r\nCMSPath=$(ZMISDATA)\\cms\r\nListPath=$(ZMISDATA)\\listen\r\n" +
                "RechPath=$(ZMISDATA)\\rech\r\nDocPath=$(ZMISDATA)\\doc\r\nSteuPath=$(ZMISDATA)\\steuer\r\nScanPath=$(ZMISDATA)\\scan\r\n");
            // Kept so the finally block can put it back for the other tests of the collection.
            string previous = EmtApplication.Instance.CurrentConfigurationName;
            try
            {
                // Switched before CreateUserControl so the page is built from this installation's
                // tomain.ini.
                EmtApplication.Instance.SetCurrentConfiguration("DatenbankPfadeTests", inst, inst);
                var plugin = new DatenbankPfade();
                using (var form = new Form())
                {
                    var page = plugin.CreateUserControl();
                    form.Controls.Add(page);
                    // The page is hosted and shown as the host would show it before any field is
                    // read.
                    form.Show();
                    Assert.Equal(inst + "\\daten\\data", Field(page, "textEditDatapath"));
                    Assert.Equal(inst + "\\daten\\cms", Field(page, "textEditCmspath"));
                    Assert.Equal(inst + "\\daten\\listen", Field(page, "textEditListpath"));
                    Assert.Equal(inst + "\\daten\\rech", Field(page, "textEditRechpath"));
                    Assert.Equal(inst + "\\daten\\steuer", Field(page, "textEditSteupath"));
                    Assert.Equal(inst + "\\daten\\server", Field(page, "textEditServerpath"));
                    Assert.Equal(inst + "\\daten", Field(page, "textEditzmisdata"));
                    // The config path is the installation's config folder and does not come from
                    // ZMISDATA.
                    Assert.Equal(inst + "\\config", Field(page, "textEditConfig"));
                    // The label stays hidden because the standard database defines a ServerPath.
                    Assert.False(page.Controls.Find("labelControl_keinServerpfad", true).Single().Visible);
                    // The standard database becomes the activated one.
                    Assert.Equal(new[] { false, true }, EmtApplication.Instance.CurrentConfiguration.DatenbankInfos.Select(d => d.IsActivated));

                    // The bar's button opens the database selection; the database ticked there is shown.
                    var selectButton = All(page).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripButton>()).Single(b => b.Text == "...");
                    // PerformClick on the select button blocks inside the modal dialog's message
                    // loop. A WinForms timer still ticks on the UI thread there, so it can operate
                    // the dialog; it polls every 50 ms until a modal form exists.
                    using (var timer = new Timer { Interval = 50 })
                    {
                        timer.Tick += (s, e) =>
                        {
                            // Ticks that fire before the dialog is open find no modal form and do
                            // nothing.
                            var dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                            if (dialog == null) return;
                            // Stopped before OK, so no later tick can act on another modal form.
                            timer.Stop();
                            // Leaves Archiv as the only ticked entry; the standard database gets
                            // unticked.
                            foreach (ListViewItem item in All(dialog).OfType<ListView>().Single().Items) item.Checked = item.Text == "Archiv";
                            All(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                        };
                        timer.Start();
                        selectButton.PerformClick();
                    }
                    // After OK the page shows Archiv's absolute DataPath instead of the standard
                    // database's.
                    Assert.Equal(inst + "\\archiv\\data", Field(page, "textEditDatapath"));
                    // The bar shows the name of the database picked last in its box of 220 pixels.
                    var nameBox = All(page).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.Text == "Archiv");
                    Assert.Equal(220, nameBox.Bounds.Width);
                    // An idle page agrees to close; the same plugin instance builds a second page
                    // below.
                    Assert.True(plugin.TryDestroyUserControl());
                }

                // The only database here has no ServerPath, so there is no standard database to
                // show.
                string noStandard = NewInstallation("[ldb_Archiv]\r\nAccessPath=<inst>\\access\r\nDataPath=<inst>\\data\r\n");
                EmtApplication.Instance.SetCurrentConfiguration("DatenbankPfadeTests", noStandard, noStandard);
                using (var form = new Form())
                {
                    var page = plugin.CreateUserControl();
                    form.Controls.Add(page);
                    form.Show();
                    // Without a standard database the data path edit stays unset.
                    Assert.Null(Field(page, "textEditDatapath"));
                }
            }
            finally
            {
                EmtApplication.Instance.CurrentConfigurationName = previous;
            }
        }
    }
}
