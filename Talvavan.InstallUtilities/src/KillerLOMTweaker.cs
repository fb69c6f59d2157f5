/*
 * Builds the inputs for a registry tweak of network-adapter settings and hands them to
 * HardwareSettingsTweaker, which does the work. The inputs are a key path under
 * HKEY_LOCAL_MACHINE, device IDs to match, old and new values for three settings, and one numeric
 * flag. Everything is created fresh on each call and the method returns nothing, so any outcome
 * shows only in what ExecuteTweak logs.
 */
using System.Collections.Generic;

namespace Talvavan.InstallUtilities
{
    // This class is used to tweak the Killer LOM registry entries for the killer installation
    public class KillerLOMTweaker
    {
        /// <summary>
        /// This method tweaks the LOM registry keys in order to optimize the performance of the LOM.
        /// </summary>
        /// <param name="log">This parameter is the wrapper to the Wix.Session object.</param>
        public static void ExecuteLOMPerformanceTweak(ILogger log)
        {
            Microsoft.Win32.RegistryHive hive = Microsoft.Win32.RegistryHive.LocalMachine;
            // This GUID is the standard Windows device class for network adapters.
            string rootRegPath = "SYSTEM\\CurrentControlSet\\Control\\Class\\{4d36e972-e325-11ce-bfc1-08002be10318}";
            List<KeyValuePair<string, string>> matchRegData = new List<KeyValuePair<string, string>>();
            // Two PCI device IDs appear, each in lower and upper case, all under the
            // MatchingDeviceId value name.
            matchRegData.Add(new KeyValuePair<string, string>("MatchingDeviceId", @"pci\ven_1969&dev_e091"));
            matchRegData.Add(new KeyValuePair<string, string>("MatchingDeviceId", @"PCI\VEN_1969&DEV_E091"));
            matchRegData.Add(new KeyValuePair<string, string>("MatchingDeviceId", @"pci\ven_1969&dev_e0a1"));
            matchRegData.Add(new KeyValuePair<string, string>("MatchingDeviceId", @"PCI\VEN_1969&DEV_E0A1"));

            List<KeyValuePair<string, string>> oldSettingsData = new List<KeyValuePair<string, string>>();
            // Each old setting is paired with a null value, using the same three names as the new
            // settings below.
            oldSettingsData.Add(new KeyValuePair<string, string>("*TransmitBuffers", null));
            oldSettingsData.Add(new KeyValuePair<string, string>("*ReceiveBuffers", null));
            oldSettingsData.Add(new KeyValuePair<string, string>("*FlowControl", null));

            List<KeyValuePair<string, string>> newSettingsData = new List<KeyValuePair<string, string>>();
            newSettingsData.Add(new KeyValuePair<string, string>("*TransmitBuffers", "1024"));
            newSettingsData.Add(new KeyValuePair<string, string>("*ReceiveBuffers", "1024"));
            newSettingsData.Add(new KeyValuePair<string, string>("*FlowControl", "0"));
            

            List<KeyValuePair<string, uint>> regModify = new List<KeyValuePair<string, uint>>();
            regModify.Add(new KeyValuePair<string, uint>("LOMPerformanceFlag", 1));

            // Argument order matters: new settings, then the uint modifications, then old
            // settings, then path, hive and match list.
            HardwareSettingsTweaker hardwareTweaker = new HardwareSettingsTweaker(newSettingsData, regModify, oldSettingsData, rootRegPath, hive, matchRegData);
            hardwareTweaker.ExecuteTweak(log);
        }
    }
}
