/*
 * Installer custom action CleanJupiter, which passes an InstallLogger over the session to
 * LOM8171Cleaner.CleanLOM8171 and reports success once that call returns.
 */
using Microsoft.Deployment.WindowsInstaller;

namespace Talvavan.InstallUtilities
{
    public class JupiterCleaner_CA
    {
        [CustomAction]
        public static ActionResult CleanJupiter(Session session)
        {
            ILogger logger = new InstallLogger(session);
            LOM8171Cleaner.CleanLOM8171(logger);
            return ActionResult.Success;
        }
    }
}
