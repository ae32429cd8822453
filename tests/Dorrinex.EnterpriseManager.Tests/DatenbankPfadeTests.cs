using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dorrinex.EnterpriseManager.Plugins.DatenbankPfade;
using Xunit;
using EmtApplication = Dorrinex.EnterpriseManager.Foundation.Framework.Application;

namespace Dorrinex.EnterpriseManager.Tests
{
    [Collection("Application")]
    public class DatenbankPfadeTests
    {
        static string NewInstallation(string tomain)
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.WriteAllText(Path.Combine(dir, "tomain.ini"), tomain.Replace("<inst>", dir));
            return dir;
        }

        static string Field(Control page, string name)
        {
            return (string)((DevExpress.XtraEditors.TextEdit)page.Controls.Find(name, true).Single()).EditValue;
        }

        [Fact]
        public void PageShowsThePathsOfTheStandardDatabase_OrNothingWithoutOne()
        {
            string inst = NewInstallation(
                "[ldb_Archiv]\r\nAccessPath=<inst>\\archiv\\access\r\nDataPath=<inst>\\archiv\\data\r\n" +
                "[ldb_Standard Mandant]\r\nZMISDATA=<inst>\\daten\r\nServer=db1:5000\r\nServerPath=$(ZMISDATA)\\server\r\n" +
                "AccessPath=$(ZMISDATA)\\access\r\nDataPath=$(ZMISDATA)\\data\r\nCMSPath=$(ZMISDATA)\\cms\r\nListPath=$(ZMISDATA)\\listen\r\n" +
                "RechPath=$(ZMISDATA)\\rech\r\nDocPath=$(ZMISDATA)\\doc\r\nSteuPath=$(ZMISDATA)\\steuer\r\nScanPath=$(ZMISDATA)\\scan\r\n");
            string previous = EmtApplication.Instance.CurrentConfigurationName;
            try
            {
                EmtApplication.Instance.SetCurrentConfiguration("DatenbankPfadeTests", inst, inst);
                var plugin = new DatenbankPfade();
                using (var form = new Form())
                {
                    var page = plugin.CreateUserControl();
                    form.Controls.Add(page);
                    form.Show();
                    Assert.Equal(inst + "\\daten\\data", Field(page, "textEditDatapath"));
                    Assert.Equal(inst + "\\daten\\cms", Field(page, "textEditCmspath"));
                    Assert.Equal(inst + "\\daten\\listen", Field(page, "textEditListpath"));
                    Assert.Equal(inst + "\\daten\\rech", Field(page, "textEditRechpath"));
                    Assert.Equal(inst + "\\daten\\steuer", Field(page, "textEditSteupath"));
                    Assert.Equal(inst + "\\daten\\server", Field(page, "textEditServerpath"));
                    Assert.Equal(inst + "\\daten", Field(page, "textEditzmisdata"));
                    Assert.Equal(inst + "\\config", Field(page, "textEditConfig"));
                    Assert.False(page.Controls.Find("labelControl_keinServerpfad", true).Single().Visible);
                    // The standard database becomes the activated one.
                    Assert.Equal(new[] { false, true }, EmtApplication.Instance.CurrentConfiguration.DatenbankInfos.Select(d => d.IsActivated));
                    Assert.True(plugin.TryDestroyUserControl());
                }

                string noStandard = NewInstallation("[ldb_Archiv]\r\nAccessPath=<inst>\\access\r\nDataPath=<inst>\\data\r\n");
                EmtApplication.Instance.SetCurrentConfiguration("DatenbankPfadeTests", noStandard, noStandard);
                using (var form = new Form())
                {
                    var page = plugin.CreateUserControl();
                    form.Controls.Add(page);
                    form.Show();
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
