/*
 * Installer custom action that passes an InstallLogger over the session to
 * RemoveDirectory.CleanKillerData and reports success once that call returns.
 */
using Microsoft.Deployment.WindowsInstaller;

namespace Talvavan.InstallUtilities
{
    public class RemoveDirectory_CA
    {
        [CustomAction]
        public static ActionResult CleanKillerData(Session session)
        {
            ILogger logger = new InstallLogger(session);
            RemoveDirectory.CleanKillerData(logger);
            return ActionResult.Success;
        }
    }
}
