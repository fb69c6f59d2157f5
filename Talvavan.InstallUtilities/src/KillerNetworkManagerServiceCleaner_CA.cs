/*
 * Installer custom action that passes an InstallLogger over the session to
 * KillerNetworkManagerServiceCleaner.CleanKillerNetworkManagerService and reports success once
 * that call returns.
 */
using Microsoft.Deployment.WindowsInstaller;

namespace Talvavan.InstallUtilities
{
    public class KillerNetworkManagerServiceCleaner_CA
    {
        [CustomAction]
        public static ActionResult CleanKillerNetworkManagerService(Session session)
        {
            ILogger logger = new InstallLogger(session);
            KillerNetworkManagerServiceCleaner.CleanKillerNetworkManagerService(logger);
            return ActionResult.Success;
        }
    }
}
