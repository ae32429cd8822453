/*
 * Bundles the install directory with the parsed addeploy.ini, licence, setup.cfg and isetup.ini
 * data into one holder whose parts are built elsewhere and set only by the constructor.
 */
namespace Dorrinex.EnterpriseManager.Plugins.AutoInstallation
{
    public class InstallationSettings
    {
        public string InstallDir { get; private set; }
        public AdDeployIniData Addeploy { get; private set; }
        public LicenceInfo Licence { get; private set; }
        public SetupCfgData SetupCfg { get; private set; }
        public ISetupIniData ISetup { get; private set; }

        public InstallationSettings(string installDir, AdDeployIniData addeploy, LicenceInfo licence, SetupCfgData setupCfg, ISetupIniData isetup)
        {
            InstallDir = installDir;
            Addeploy = addeploy;
            Licence = licence;
            SetupCfg = setupCfg;
            ISetup = isetup;
        }
    }
}
