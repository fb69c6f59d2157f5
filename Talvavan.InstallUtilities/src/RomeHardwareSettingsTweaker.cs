/*
 * Adjusts the wowEnable setting of adapters under the network adapter device class key by handing
 * value lists to HardwareSettingsTweaker, along with two MatchingDeviceId conditions. ExecuteTweak
 * sets wowEnable to the DWORD 1. ExecuteTweakDell both lists wowEnable for removal and supplies it
 * as the DWORD 0, so its outcome depends on the order in which HardwareSettingsTweaker applies
 * removals and new values.
 */
using System.Collections.Generic;
using Microsoft.Win32;

namespace Talvavan.InstallUtilities
{
    public class RomeHardwareSettingsTweaker
    {
        public static void ExecuteTweak(ILogger log)
        {
            var root = RegistryHive.LocalMachine;
            var path = @"SYSTEM\CurrentControlSet\Control\Class\{4d36e972-e325-11ce-bfc1-08002be10318}";
            var conditions = new List<KeyValuePair<string, string>>();
            // The two ids differ only in the &rev_20 suffix.
            conditions.Add(new KeyValuePair<string, string>("MatchingDeviceId", @"pci\ven_168c&dev_003e&subsys_15251a56"));
            conditions.Add(new KeyValuePair<string, string>("MatchingDeviceId", @"pci\ven_168c&dev_003e&subsys_15251a56&rev_20"));
            var valuesToRemove = new List<KeyValuePair<string, string>>();
            var newStringValues = new List<KeyValuePair<string, string>>();
            var newDwordValues = new List<KeyValuePair<string, uint>>();
            newDwordValues.Add(new KeyValuePair<string, uint>("wowEnable", 1));

            var tweaker = new HardwareSettingsTweaker(newStringValues, newDwordValues, valuesToRemove, path, root, conditions);
            tweaker.ExecuteTweak(log);


        }

        /// <summary>
        /// Identical to ExecuteTweak except for the wowEnable removal entry and the DWORD value 0.
        /// </summary>
        public static void ExecuteTweakDell(ILogger log)
        {
            var root = RegistryHive.LocalMachine;
            var path = @"SYSTEM\CurrentControlSet\Control\Class\{4d36e972-e325-11ce-bfc1-08002be10318}";
            var conditions = new List<KeyValuePair<string, string>>();
            conditions.Add(new KeyValuePair<string, string>("MatchingDeviceId", @"pci\ven_168c&dev_003e&subsys_15251a56"));
            conditions.Add(new KeyValuePair<string, string>("MatchingDeviceId", @"pci\ven_168c&dev_003e&subsys_15251a56&rev_20"));
            var valuesToRemove = new List<KeyValuePair<string, string>>();
            valuesToRemove.Add(new KeyValuePair<string, string>("wowEnable", null));
            var newStringValues = new List<KeyValuePair<string, string>>();
            var newDwordValues = new List<KeyValuePair<string, uint>>();
            newDwordValues.Add(new KeyValuePair<string, uint>("wowEnable", 0));

            var tweaker = new HardwareSettingsTweaker(newStringValues, newDwordValues, valuesToRemove, path, root, conditions);
            tweaker.ExecuteTweak(log);


        }
    }
}
