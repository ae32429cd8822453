namespace Dorrinex.UI.Portal.GatewayBrowser
{
    /// <summary>
    /// Base of the portal status helpers: the portal's organization and the configuration file it is read from.
    /// </summary>
    public abstract class PortalStatusHelperBase
    {
        public string OrganizationId { get; set; }
        public string ConfigPath { get; set; }
    }
}
