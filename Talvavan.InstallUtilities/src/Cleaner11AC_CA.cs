/*
 * Installer custom action that passes an InstallLogger over the session to Cleaner1535.Clean1535
 * and reports success once that call returns.
 */
using Microsoft.Deployment.WindowsInstaller;

namespace Talvavan.InstallUtilities
{
    public class Cleaner11AC_CA
    {
        [CustomAction]
        public static ActionResult Clean11AC(Session session)
        {
            ILogger logger = new InstallLogger(session);
            Cleaner1535.Clean1535(logger);
            return ActionResult.Success;
        }
    }
}
