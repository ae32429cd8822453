/*
 * Exposes an application-settings editor as a MEF-exported enterprise-manager plugin with a GUI.
 * CreateUserControl builds one settings control from the current configuration's installation path
 * and keeps it in a field. TryDestroyUserControl later disposes that control only when the control
 * agrees to close. Execute, GetSettings and GetFunctions supply no data.
 */
using Dorrinex.App.Global.IniSettings;
using Dorrinex.EnterpriseManager.Foundation.Framework;
using Dorrinex.EnterpriseManager.Foundation.Plugin;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using Application = Dorrinex.EnterpriseManager.Foundation.Framework.Application;

namespace Dorrinex.EnterpriseManager.Plugins.IniSettings
{
    [ExportMetadata("Properties", PluginEnums.Properties.Level1 | PluginEnums.Properties.Backup | PluginEnums.Properties.Administrator | PluginEnums.Properties.UserControl)]
    [ExportMetadata("Level", PluginEnums.FeatureLevel.Average)]
    [ExportMetadata("Prerequisite", PluginEnums.Prerequisites.Version2 | PluginEnums.Prerequisites.Version1 | PluginEnums.Prerequisites.Version3 | PluginEnums.Prerequisites.Version4)]
    [ExportMetadata("Name", @"DORRINEX-Installation\DORRINEX-Optionen")]
    [ExportMetadata("Type", "IniSettings")]
    [ExportMetadata("Info", "Anwendungseinstellungen")]
    [ExportMetadata("Order", 2)]
    [Export(typeof(IEnterpriseManagerPlugin))]
    class IniSettings : IEnterpriseManagerPlugin
    {
        /// <summary>
        /// Holds the control from the latest CreateUserControl call; it is null before creation and
        /// after a successful destroy.
        /// </summary>
        private UserControlMain _userControl;

        public IniSettings()
        {
        }

        public System.Windows.Forms.UserControl CreateUserControl(PluginStartData startData = null)
        {
            // The last argument is true only when the host's feature level flags include Advanced.
            this._userControl = new UserControlMain(SettingsBO.DorrinexOptionMode.DorrinexWizard, Application.Instance.CurrentConfiguration.InstallationPfad, "", Application.Instance.Level.HasFlag(PluginEnums.FeatureLevel.Advanced));

            return this._userControl;
        }

        public void Initialize(PluginInitData initData = null)
        {
        }

        public bool TryDestroyUserControl()
        {
            if (this._userControl != null)
            {
                // If the control refuses to close, it stays alive and referenced, and returning
                // false tells the caller to keep it.
                if (this._userControl.CanClose() == true)
                {
                    this._userControl.Dispose();
                    this._userControl = null;
                }
                else
                {
                    return false;
                }
            }

            // This is also reached when no control exists, so repeated destroy calls simply return
            // true.
            return true;
        }

        public string Execute(object[] parameters)
        {
            // The parameters are ignored.
            return string.Empty;
        }


        public bool HasGUI
        {
            get
            {
                return true;
            }
        }

        public PluginSettings GetSettings()
        {
            return null;
        }

        public System.Collections.Generic.List<PluginFunction> GetFunctions()
        {
            return null;
        }
    }
}
