/*
 * Installer custom action TweakJupiter, which passes an InstallLogger over the session to
 * RomeHardwareSettingsTweaker.ExecuteTweak and reports success once that call returns.
 */
using Microsoft.Deployment.WindowsInstaller;

namespace Talvavan.InstallUtilities
{
    public class JupiterHardwareSettingsTweaker_CA
    {
        [CustomAction]
        public static ActionResult TweakJupiter(Session session)
        {
            ILogger logger = new InstallLogger(session);
            RomeHardwareSettingsTweaker.ExecuteTweak(logger);
            return ActionResult.Success;
        }
    }
}
