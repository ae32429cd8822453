/*
 * Registers the document encryption feature as an Enterprise Manager plugin through MEF export
 * attributes, with metadata for its name, order, feature level and prerequisites. Initialize only
 * builds up a control that CreateUserControl already created, so it does nothing if called before
 * it. Only the GUI path does work: Execute returns an empty string, and GetSettings and
 * GetFunctions return null.
 */
using Dorrinex.EnterpriseManager.Foundation.Plugin;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Dorrinex.EnterpriseManager.Plugins.DocumentEncryption
{
    [ExportMetadata("Properties", PluginEnums.Properties.Administration)]
    [ExportMetadata("Level", PluginEnums.FeatureLevel.Administrator)]
    [ExportMetadata("Prerequisite", PluginEnums.Prerequisites.MandatorAvailable | PluginEnums.Prerequisites.ReportSystemAvailable | PluginEnums.Prerequisites.BaseDirectoryAvailable)]
    [ExportMetadata("Name", @"DORRINEX-Installation\Dokument-Verschlüsselung")]
    [ExportMetadata("Type", "documentEncryption")]
    [ExportMetadata("Info", "Verschlüsselung von Dokumenten der DORRINEX Software")]
    [ExportMetadata("Order", 5)]
    [Export(typeof(IEnterpriseManagerPlugin))]
    public class DocumentEncryption : IEnterpriseManagerPlugin
    {
        private PluginUserControl _userControl;

        public System.Windows.Forms.UserControl CreateUserControl(PluginStartData startData = null)
        {
            _userControl = new PluginUserControl();
            return _userControl;
        }

        public void Initialize(PluginInitData initData = null)
        {
            if (_userControl != null) _userControl.BuildUp();
        }

        /// <summary>
        /// If the control refuses to close, this returns false and keeps the control. Otherwise it
        /// tears the control down, disposes it and clears the field, so a later CreateUserControl
        /// starts fresh. With no control it simply returns true.
        /// </summary>
        public bool TryDestroyUserControl()
        {
            if (_userControl != null)
            {
                if (_userControl.CanClose() == true)
                {
                    _userControl.TearDown();
                    _userControl.Dispose();
                    _userControl = null;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        public string Execute(object[] parameters)
        {
            return string.Empty;
        }

        public bool HasGUI => true;

        public PluginSettings GetSettings()
        {
            return null;
        }

        public List<PluginFunction> GetFunctions()
        {
            return null;
        }
    }
}
