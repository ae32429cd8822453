/*
 * Loads every plugin export from the assemblies in one folder that match PluginFilePattern, using
 * MEF, and gives the host their navigation order and names from each export's metadata. Compose
 * must be used to get a filled instance; a catalog made with new leaves Plugins unset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Dorrinex.EnterpriseManager.Foundation.Plugin;

namespace Dorrinex.EnterpriseManager.Host
{
    /// <summary>
    /// Findet die Plug-ins (MEF-Exporte von IEnterpriseManagerPlugin) in den Plug-in-Assemblies eines Ordners.
    /// </summary>
    public class PluginCatalog
    {
        public const string PluginFilePattern = "Dorrinex.EnterpriseManager.Plugins.*.dll";

        [ImportMany(typeof(IEnterpriseManagerPlugin))]
        public List<Lazy<IEnterpriseManagerPlugin, IDictionary<string, object>>> Plugins { get; set; }

        private CompositionContainer _container;

        public static PluginCatalog Compose(string folder)
        {
            var catalog = new PluginCatalog();
            // The container is kept in a field so it stays referenced as long as the catalog;
            // ComposeParts fills Plugins through the ImportMany attribute.
            catalog._container = new CompositionContainer(new DirectoryCatalog(folder, PluginFilePattern));
            catalog._container.ComposeParts(catalog);
            return catalog;
        }

        /// <summary>
        /// Die Plug-ins in der Reihenfolge der Navigation: nach "Order", wo angegeben, sonst wie gefunden.
        /// </summary>
        public IEnumerable<Lazy<IEnterpriseManagerPlugin, IDictionary<string, object>>> Ordered
        {
            // OrderBy is stable: with Order values 2, none and 1 in the found order, the result is
            // 1, 2, then the plugin without Order, which sorts as int.MaxValue. The sort runs anew
            // on each enumeration.
            get { return Plugins.OrderBy(p => p.Metadata.TryGetValue("Order", out var order) ? Convert.ToInt32(order) : int.MaxValue); }
        }

        public static string NameOf(Lazy<IEnterpriseManagerPlugin, IDictionary<string, object>> plugin)
        {
            // A plugin without Name gets an empty name, which BuildNavigation shows as a top-level
            // node with empty text.
            return plugin.Metadata.TryGetValue("Name", out var name) ? (string)name : "";
        }
    }
}
