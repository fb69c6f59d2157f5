/*
 * Returns true at the first instance subkey of the class key in ADAPTER_CLASS_KEY whose
 * MatchingDeviceId string is in DeviceIds, and false if none matches or the class key is missing;
 * either outcome is logged.
 */
using System.Linq;
using Microsoft.Win32;

namespace Talvavan.InstallUtilities
{
    ///<Summary>Looks for a network adapter that this library's tweakers target.</Summary>
    public class DetectBRIVERIAHardware
    {
        private const string ADAPTER_CLASS_KEY = @"SYSTEM\CurrentControlSet\Control\Class\{4d36e972-e325-11ce-bfc1-08002be10318}";

        /// <summary>
        /// The device ids KillerLOMTweaker and RomeHardwareSettingsTweaker match, as they list them.
        /// </summary>
        private static string[] DeviceIds = {
            @"pci\ven_1969&dev_e091",
            @"PCI\VEN_1969&DEV_E091",
            @"pci\ven_1969&dev_e0a1",
            @"PCI\VEN_1969&DEV_E0A1",
            @"pci\ven_168c&dev_003e&subsys_15251a56",
            @"pci\ven_168c&dev_003e&subsys_15251a56&rev_20"
        };

        public static bool isBRIVERIAHardware(ILogger log)
        {
            using (var root = Registry.LocalMachine.OpenSubKey(ADAPTER_CLASS_KEY))
            {
                // A missing class key gives an empty loop, so the method falls through to false
                // instead of throwing.
                foreach (var name in root == null ? new string[0] : root.GetSubKeyNames())
                {
                    string id;
                    // A subkey that access rights keep closed is skipped and does not end the
                    // scan.
                    try
                    {
                        using (var key = root.OpenSubKey(name))
                            id = key.GetValue("MatchingDeviceId") as string;
                    }
                    catch (System.Security.SecurityException)
                    {
                        continue;
                    }
                    // Contains uses exact, case-sensitive equality, so a mixed-case id such as
                    // PCI\ven_1969&dev_e091 would not match; a value that is not a string becomes
                    // null through the as cast and is skipped.
                    if (id != null && DeviceIds.Contains(id))
                    {
                        log.WriteLine("Adapter {0} has MatchingDeviceId {1}, returning true.", name, id);
                        return true;
                    }
                }
            }
            log.WriteLine("No BRIVERIA adapter found, returning false.");
            return false;
        }
    }
}
