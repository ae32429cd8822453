/*
 * A MEF-exported support plugin that hosts one settings-backed user control. CreateUserControl
 * creates the settings named "Datenumzug" and the control. Initialize only builds up the control
 * once it exists, so it has an effect only after CreateUserControl. TryDestroyUserControl closes
 * the control only if the control agrees.
 */
using System;
using System.Collections.Generic;
using Dorrinex.EnterpriseManager.Foundation.Plugin;
using System.Windows.Forms;
using System.ComponentModel.Composition;

namespace Dorrinex.EnterpriseManager.Plugins.Datenumzug
{
    [Export(typeof(IEnterpriseManagerPlugin))]
    [ExportMetadata("Name", @"DORRINEX-Installation\Datenumzug")]
    [ExportMetadata("Type", "Datenumzug")]
    [ExportMetadata("Level", PluginEnums.FeatureLevel.Support)]
    [ExportMetadata("Order", 5)]
    [ExportMetadata("Properties", PluginEnums.Properties.InvisibleUiElement | PluginEnums.Properties.UniqueInstance)]
    [ExportMetadata("Prerequisite", PluginEnums.Prerequisites.LoadLager | PluginEnums.Prerequisites.LoadPlaces | PluginEnums.Prerequisites.LoadArticle)]
    public class Datenumzug : IEnterpriseManagerPlugin
    {
        private PluginSettings _settings;
        private const string _settingName = "Datenumzug";
        private PluginUserControl _userControl;
        public UserControl CreateUserControl(PluginStartData startData = null)
        {
            _settings = new PluginSettings(_settingName);
            // The settings field is passed by reference, so the control can assign a new instance
            // to it, and GetSettings then returns that instance.
            _userControl = new PluginUserControl(ref _settings);
            return _userControl;
        }

        public void Initialize(PluginInitData initData = null)
        {
            if (_userControl != null)
            {
                _userControl.BuildUp();
            }
        }

        public string Execute(object[] parameters)
        {
            return string.Empty;
        }

        public PluginSettings GetSettings()
        {
            return _settings;
        }

        public List<PluginFunction> GetFunctions()
        {
            return null;
        }

        public bool HasGUI
        {
            get { return true; }
        }

        /// <summary>
        /// Returns false only when a control exists and refuses to close. It returns true when
        /// there is no control, or after teardown and disposal. Clearing the field lets a second
        /// call return true and lets CreateUserControl build a fresh control.
        /// </summary>
        public bool TryDestroyUserControl()
        {
            if (_userControl != null)
            {
                if (_userControl.CanClose())
                {
                    _userControl.TearDown();
                    _userControl.Dispose();
                    _userControl = null;
                }
                else
                    return false;
            }
            return true;
        }
    }
}
