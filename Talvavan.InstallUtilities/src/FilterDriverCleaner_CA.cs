/*
 * Installer custom action that passes an InstallLogger over the session to
 * FilterDriverCleaner.RemoveFilterDriverFromCache and reports success once that call returns.
 */
using Microsoft.Deployment.WindowsInstaller;

namespace Talvavan.InstallUtilities
{
    public class FilterDriverCleaner_CA
    {
        [CustomAction]
        public static ActionResult RemoveFilterDriverFromCache(Session session)
        {
            ILogger logger = new InstallLogger(session);
            FilterDriverCleaner.RemoveFilterDriverFromCache(logger);
            return ActionResult.Success;
        }
    }
}
