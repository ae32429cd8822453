/*
 * Composes the host's plug-ins from the test output folder with PluginCatalog.Compose. It then
 * checks that the assemblies supplying plug-ins are exactly the files matching PluginFilePattern.
 * Finally, it checks that MainForm.BuildNavigation puts each plug-in at the tree path given by its
 * name, with the node's Tag set to that plug-in.
 */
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
            // The test's output folder holds the plug-in assemblies as the exe's folder does.
            string folder = System.AppDomain.CurrentDomain.BaseDirectory;
            var catalog = PluginCatalog.Compose(folder);

            var pluginFiles = Directory.GetFiles(folder, PluginCatalog.PluginFilePattern).Select(Path.GetFileNameWithoutExtension);
            Assert.Equal(5, pluginFiles.Count());
            // Distinct allows one assembly to export several plug-ins. Comparing the sorted names
            // fails both for a matching file that exports nothing and for a plug-in coming from
            // anywhere else.
            Assert.Equal(pluginFiles.OrderBy(n => n), catalog.Plugins.Select(p => p.Value.GetType().Assembly.GetName().Name).Distinct().OrderBy(n => n));

            using (var tree = new TreeView())
            {
                MainForm.BuildNavigation(tree.Nodes, catalog);
                foreach (var plugin in catalog.Plugins)
                {
                    var path = PluginCatalog.NameOf(plugin);
                    // Find searches every level by the last path segment. FullPath uses the tree's
                    // default backslash separator, so it must equal the plug-in's name exactly,
                    // and the Tag must be the same plug-in.
                    Assert.Same(plugin, tree.Nodes.Find(path.Split('\\').Last(), true).Single(n => n.FullPath == path).Tag);
                }
                var installation = tree.Nodes["DORRINEX-Installation"].Nodes.Cast<TreeNode>().Select(n => n.Text).ToList();
                // Siblings under the installation node must keep this order.
                Assert.True(installation.IndexOf("DORRINEX-Optionen") < installation.IndexOf("Datenumzug"));
            }
        }
    }
}
