/*
 * Builds the main window from a plugin catalog: a menu with settings and log dialogs, a tree of
 * plugin nodes on the left and a page panel filling the rest. Selecting a node that holds a plugin
 * creates that plugin's user control and puts it into the page panel. Only one plugin is shown at
 * a time, tracked in _shownPlugin. Before it is replaced, or before the window closes, it is asked
 * through TryDestroyUserControl and may refuse, which keeps the old node selected or the window
 * open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Dorrinex.EnterpriseManager.Foundation.LogManager;
using Dorrinex.EnterpriseManager.Foundation.Plugin;
using Dorrinex.EnterpriseManager.Foundation.UI;
using Application = Dorrinex.EnterpriseManager.Foundation.Framework.Application;

namespace Dorrinex.EnterpriseManager.Host
{
    /// <summary>
    /// Hauptfenster: links die Navigation der Plug-ins (ein Backslash im Namen ergibt einen Ordner), rechts die Seite
    /// des gewählten Plug-ins.
    /// </summary>
    public class MainForm : XtraForm
    {
        /// <summary>
        /// HideSelection is false so the shown plugin's node stays highlighted while the focus is
        /// on its page.
        /// </summary>
        private readonly TreeView _navigation = new TreeView { Dock = DockStyle.Left, Width = 280, HideSelection = false };
        private readonly Panel _page = new Panel { Dock = DockStyle.Fill };
        private IEnterpriseManagerPlugin _shownPlugin;

        public MainForm(PluginCatalog catalog)
        {
            Text = "DORRINEX Enterprise Manager";
            Size = new Size(1200, 800);

            var menu = new MenuStrip();
            var extras = new ToolStripMenuItem("Extras");
            extras.DropDownItems.Add("Einstellungen ...", null, (s, e) => ShowSettings());
            extras.DropDownItems.Add("Protokolle ...", null, (s, e) => FoundationDialogStarter.ShowLogFilesDialog(null, LogfileContentType.Unknown, this));
            menu.Items.Add(extras);

            // The tree is built and expanded before BeforeSelect is wired, so neither step can
            // reach ShowPlugin.
            BuildNavigation(_navigation.Nodes, catalog);
            _navigation.ExpandAll();
            _navigation.BeforeSelect += Navigation_BeforeSelect;

            // The filling panel is added first so WinForms docks it last, giving it only the space
            // left by the menu at the top and the tree on the left.
            Controls.Add(_page);
            Controls.Add(_navigation);
            Controls.Add(menu);
            MainMenuStrip = menu;
        }

        public TreeView Navigation => _navigation;

        /// <summary>
        /// The plugin's control, or null when nothing is shown or the shown plugin returned no
        /// control.
        /// </summary>
        public Control ShownPage => _page.Controls.Count > 0 ? _page.Controls[0] : null;

        public static void BuildNavigation(TreeNodeCollection root, PluginCatalog catalog)
        {
            foreach (var plugin in catalog.Ordered)
            {
                var nodes = root;
                // A name such as "Tools\Ini" yields a folder node "Tools" holding a leaf "Ini"; a
                // second plugin "Tools\Log" reuses that folder because the lookup by key finds the
                // node added first.
                var parts = PluginCatalog.NameOf(plugin).Split('\\');
                for (int i = 0; i < parts.Length - 1; i++)
                {
                    nodes = (nodes[parts[i]] ?? nodes.Add(parts[i], parts[i])).Nodes;
                }
                // Only leaf nodes carry the plugin in Tag; folder nodes have none, which is how
                // the selection handler tells them apart.
                nodes.Add(parts[parts.Length - 1], parts[parts.Length - 1]).Tag = plugin;
            }
        }

        private void Navigation_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Value creates the plugin instance on first access; selecting a folder node is never
            // cancelled.
            if (e.Node.Tag is Lazy<IEnterpriseManagerPlugin, IDictionary<string, object>> plugin)
            {
                // Cancelling keeps the previous node selected when the shown page refuses to
                // close.
                e.Cancel = !ShowPlugin(plugin.Value);
            }
        }

        /// <summary>
        /// Zeigt die Seite eines Plug-ins; false, wenn die gezeigte Seite sich nicht schließen lässt.
        /// </summary>
        public bool ShowPlugin(IEnterpriseManagerPlugin plugin)
        {
            // Selecting the shown plugin again keeps its page as it is instead of building a new
            // one.
            if (plugin == _shownPlugin)
            {
                return true;
            }
            // The old page is asked first, so on refusal neither the panel nor _shownPlugin
            // changes.
            if (_shownPlugin != null && !_shownPlugin.TryDestroyUserControl())
            {
                return false;
            }
            _page.Controls.Clear();
            _shownPlugin = plugin;
            // The control is created before Initialize is called; a null control leaves the panel
            // empty while the plugin still counts as shown, so leaving it later still asks it to
            // close.
            var page = plugin.CreateUserControl();
            plugin.Initialize();
            if (page != null)
            {
                page.Dock = DockStyle.Fill;
                _page.Controls.Add(page);
            }
            return true;
        }

        private void ShowSettings()
        {
            // Der Dialog speichert selbst (Speichern, oder Ja beim Schließen).
            using (var settings = new GlobalConfigEigenschaften(Application.Instance.GlobalConfig))
            {
                settings.ShowDialog(this);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // With no plugin shown the window closes; otherwise the shown plugin decides.
            e.Cancel = _shownPlugin != null && !_shownPlugin.TryDestroyUserControl();
            base.OnFormClosing(e);
        }
    }
}
