namespace Dorrinex.EnterpriseManager.Plugins.AutoInstallation
{
    /// <summary>
    /// Licence data of an installation as InstallationSettings holds it. This plug-in reads no
    /// licence, so the object stays empty and no licence check is made.
    /// </summary>
    public class LicenceInfo
    {
    }
}
