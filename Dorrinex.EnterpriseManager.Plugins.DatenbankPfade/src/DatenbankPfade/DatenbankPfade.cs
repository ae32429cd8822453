/*
 * Exposes a plugin through MEF export metadata; CreateUserControl builds a fresh PluginUserControl
 * and keeps it, so TryDestroyUserControl can later dispose that same instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using Dorrinex.EnterpriseManager.Foundation.Plugin;

namespace Dorrinex.EnterpriseManager.Plugins.DatenbankPfade
{
    [Export(typeof(IEnterpriseManagerPlugin))]
    [ExportMetadata("Name", @"Allgemeine Information\Daten-/Datenbankpfade")]
    [ExportMetadata("Prerequisite",
        PluginEnums.Prerequisites.ConnectionOnline |
        PluginEnums.Prerequisites.ModuleBaseDatenBL |
        PluginEnums.Prerequisites.ModuleFirmendaten)]
    [ExportMetadata("Type", @"Datenbankpfade")]
    [ExportMetadata("Level", PluginEnums.FeatureLevel.Silver)]
    public class DatenbankPfade : IEnterpriseManagerPlugin
    {
        #region Instancevariables

        /// <summary>
        /// Holds the most recently created control; null before the first create and after a
        /// destroy.
        /// </summary>
        private PluginUserControl _userControl;

        #endregion

        #region IEnterpriseManagerPlugin Members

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
            // This guard makes repeated destroy calls harmless: a second call finds null and still
            // returns true.
            if (_userControl != null && !_userControl.IsDisposed)
            {
                _userControl.Dispose();
                _userControl = null;
            }

            return true;
        }

        public string Execute(object[] parameters)
        {
            // Parameters are ignored, even null, and the result is always empty.
            return String.Empty;
        }

        public bool HasGUI => true;

        public PluginSettings GetSettings()
        {
            // Returns null rather than an empty settings object.
            return null;
        }

        public List<PluginFunction> GetFunctions()
        {
            return null;
        }

        #endregion
    }
}
