/*
 * Installer custom action that asks DetectBRIVERIAHardware.isBRIVERIAHardware for a yes/no answer
 * and stores it in the session property isBRIVERIAHardware as "1" or "0", so later installer steps
 * can read it.
 */
using Microsoft.Deployment.WindowsInstaller;

namespace Talvavan.InstallUtilities
{
    public class DetectBriveriaHardware_CA
    {
        /// <summary>
        /// Session property name; every run writes it with one of the two values below, so it is
        /// never left unset.
        /// </summary>
        private const string BRIVERIA_HARDWARE = "isBRIVERIAHardware";
        private const string BRIVERIA_HARDWARE_TRUE = "1";
        private const string BRIVERIA_HARDWARE_FALSE = "0";
        
        [CustomAction]
        public static ActionResult DetectBriveriaHardware(Session session)
        {
            ILogger logger = new InstallLogger(session);

            logger.WriteLine("Starting custom action DetectBriveRiaHardware");

            bool isBriveria = DetectBRIVERIAHardware.isBRIVERIAHardware(logger);
            if (isBriveria)
            {
                logger.WriteLine("Setting property \"{0}\" -> \"{1}\"", BRIVERIA_HARDWARE, BRIVERIA_HARDWARE_TRUE);
                session[BRIVERIA_HARDWARE] = BRIVERIA_HARDWARE_TRUE;
            }
            else
            {
                logger.WriteLine("Setting property \"{0}\" -> \"{1}\"", BRIVERIA_HARDWARE, BRIVERIA_HARDWARE_FALSE);
                session[BRIVERIA_HARDWARE] = BRIVERIA_HARDWARE_FALSE;
            }

            // Success is returned for both outcomes, so the answer is carried only by the
            // property.
            return ActionResult.Success;
        }
    }
}
