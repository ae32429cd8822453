/*
 * Sealed portal status helper that only records an organization id and config path on
 * construction.
 */
using Dorrinex.UI.Portal.GatewayBrowser;

namespace Dorrinex.EnterpriseManager.Plugins.Portalstatus
{
    public sealed class DorrinexPortalStatusHelper : PortalStatusHelperBase
    {
        /// <summary>
        /// Copies both arguments into inherited members.
        /// </summary>
        public DorrinexPortalStatusHelper(string id, string configPath)
        { OrganizationId = id; ConfigPath = configPath; }
    }
}
