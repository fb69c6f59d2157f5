/*
 * Installer custom action that passes an InstallLogger over the session to
 * LOM8161Cleaner.CleanLOM8161 and reports success once that call returns.
 */
using Microsoft.Deployment.WindowsInstaller;

namespace Talvavan.InstallUtilities
{
    public class LOM8161Cleaner_CA
    {
        [CustomAction]
        public static ActionResult CleanLOM8161(Session session)
        {
            ILogger logger = new InstallLogger(session);
            LOM8161Cleaner.CleanLOM8161(logger);
            return ActionResult.Success;
        }
    }
}
