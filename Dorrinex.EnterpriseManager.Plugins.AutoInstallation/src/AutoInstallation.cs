/*
 * Exposes the auto-installation page to the host through MEF, with the metadata attributes
 * describing the entry. The host gets the page from CreateUserControl and releases it with
 * TryDestroyUserControl. Apart from that page, the plug-in offers nothing: no settings, no
 * functions and no Execute result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using Dorrinex.EnterpriseManager.Foundation.Plugin;

namespace Dorrinex.EnterpriseManager.Plugins.AutoInstallation
{
    /// <summary>
    /// MEF export of the auto installation page: reads setup.cfg, addeploy.ini and isetup.ini of an
    /// installation and writes them for a stationary or mobile target.
    /// </summary>
    [ExportMetadata("Properties", PluginEnums.Properties.UserControl)]
    [ExportMetadata("Level", PluginEnums.FeatureLevel.Administrator)]
    [ExportMetadata("Prerequisite", PluginEnums.Prerequisites.BaseDirectoryAvailable)]
    [ExportMetadata("Name", @"DORRINEX-Installation\Autoinstallation")]
    [ExportMetadata("Type", "AutoInstallation")]
    [ExportMetadata("Info", "Einstellungen für die automatische Installation")]
    [ExportMetadata("Order", 3)]
    [Export(typeof(IEnterpriseManagerPlugin))]
    public class AutoInstallation : IEnterpriseManagerPlugin
    {
        private PluginUserControl _userControl;

        /// <summary>
        /// Each call creates a new control and keeps a reference only to that one; startData is
        /// ignored.
        /// </summary>
        public UserControl CreateUserControl(PluginStartData startData = null)
        {
            _userControl = new PluginUserControl();
            return _userControl;
        }

        public void Initialize(PluginInitData initData = null)
        {
        }

        public bool TryDestroyUserControl()
        {
            // Returns true whether or not a control existed; clearing the field makes a second
            // call do nothing.
            if (_userControl != null && !_userControl.IsDisposed)
            {
                _userControl.Dispose();
                _userControl = null;
            }
            return true;
        }

        public string Execute(object[] parameters)
        {
            // The parameters are ignored.
            return String.Empty;
        }

        public bool HasGUI => true;

        public PluginSettings GetSettings()
        {
            // Returns null, not an empty object, so callers must handle null; GetFunctions does
            // the same.
            return null;
        }

        public List<PluginFunction> GetFunctions()
        {
            return null;
        }
    }
}
