using DevExpress.XtraEditors;

namespace Dorrinex.EnterpriseManager.Plugins.AutoInstallation
{
    /// <summary>
    /// Die Seite des Plug-ins; sie trägt das MainUserControl.
    /// </summary>
    public partial class PluginUserControl : XtraUserControl
    {
        /// <summary>
        /// Zielart der Installation: stationärer Rechner oder mobiles Gerät.
        /// </summary>
        public enum InstallationMode
        {
            Stationary,
            Mobile
        }

        public PluginUserControl()
        {
            InitializeComponent();
        }
    }
}
