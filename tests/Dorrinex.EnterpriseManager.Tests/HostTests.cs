using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dorrinex.EnterpriseManager.Host;
using Xunit;

namespace Dorrinex.EnterpriseManager.Tests
{
    public class HostTests
    {
        [Fact]
        public void CompositionFindsEveryPluginAssemblyAndBuildsTheNavigationFromTheirNames()
        {
            string folder = Path.GetDirectoryName(typeof(PluginCatalog).Assembly.Location);
            var catalog = PluginCatalog.Compose(folder);

            var pluginFiles = Directory.GetFiles(folder, PluginCatalog.PluginFilePattern).Select(Path.GetFileNameWithoutExtension);
            Assert.Equal(pluginFiles.OrderBy(n => n), catalog.Plugins.Select(p => p.Value.GetType().Assembly.GetName().Name).Distinct().OrderBy(n => n));

            using (var tree = new TreeView())
            {
                MainForm.BuildNavigation(tree.Nodes, catalog);
                foreach (var plugin in catalog.Plugins)
                {
                    var path = PluginCatalog.NameOf(plugin);
                    Assert.Same(plugin, tree.Nodes.Find(path.Split('\\').Last(), true).Single(n => n.FullPath == path).Tag);
                }
                var installation = tree.Nodes["DORRINEX-Installation"].Nodes.Cast<TreeNode>().Select(n => n.Text).ToList();
                Assert.True(installation.IndexOf("DORRINEX-Optionen") < installation.IndexOf("Datenumzug"));
            }
        }
    }
}
