/*
 * Edits registry values on selected direct subkeys of rootPath in one hive. Each subkey is opened
 * writable. If any match condition's value equals that subkey's value of the same name, the listed
 * values are deleted, then the string and DWORD values are written. A missing root key ends the
 * run after logging.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace Talvavan.InstallUtilities
{
    /// <summary>
    /// Changes the values of every subkey of rootPath that holds a value equal to one of the match
    /// conditions (exact comparison): the values to remove go first, then the new string and DWORD
    /// values are set.
    /// </summary>
    public class HardwareSettingsTweaker
    {
        private List<KeyValuePair<string, string>> newStringValues;
        private List<KeyValuePair<string, uint>> newDwordValues;
        private List<KeyValuePair<string, string>> valuesToRemove;
        private string rootPath;
        private RegistryHive hive;
        private List<KeyValuePair<string, string>> matchConditions;

        public HardwareSettingsTweaker(List<KeyValuePair<string, string>> newStringValues, List<KeyValuePair<string, uint>> newDwordValues, List<KeyValuePair<string, string>> valuesToRemove, string rootPath, RegistryHive hive, List<KeyValuePair<string, string>> matchConditions)
        {
            this.newStringValues = newStringValues;
            this.newDwordValues = newDwordValues;
            this.valuesToRemove = valuesToRemove;
            this.rootPath = rootPath;
            this.hive = hive;
            this.matchConditions = matchConditions;
        }

        public void ExecuteTweak(ILogger log)
        {
            log.WriteLine("Starting ExecuteTweak on {0}", rootPath);
            // RegistryView.Default follows the process bitness, so a 32-bit process on 64-bit
            // Windows sees the 32-bit view of redirected keys.
            using (var root = RegistryKey.OpenBaseKey(hive, RegistryView.Default).OpenSubKey(rootPath))
            {
                if (root == null)
                {
                    log.WriteLine("Key {0} does not exist... Skipping", rootPath);
                    return;
                }
                foreach (var name in root.GetSubKeyNames())
                {
                    RegistryKey key;
                    try
                    {
                        key = root.OpenSubKey(name, true);
                    }
                    catch (System.Security.SecurityException)
                    {
                        // The class key's Properties subkey is closed to everyone but SYSTEM.
                        continue;
                    }
                    using (key)
                    {
                        // Object equality compares the stored object with the condition string, so
                        // only string-typed values can match. A DWORD of 1 against "1" does not,
                        // and an absent value (null) never equals a non-null condition.
                        if (!matchConditions.Any(c => Equals(key.GetValue(c.Key), c.Value)))
                            continue;
                        log.WriteLine("Tweaking {0}", key.Name);
                        // Deletes run before the sets, so a name listed in both valuesToRemove and
                        // a new-value list ends up holding the new value.
                        foreach (var value in valuesToRemove)
                        {
                            log.WriteLine("\tRemoving value {0}", value.Key);
                            // Passing false lets an already absent value pass without an
                            // exception.
                            key.DeleteValue(value.Key, false);
                        }
                        foreach (var value in newStringValues)
                        {
                            log.WriteLine("\tSetting value {0} -> \"{1}\"", value.Key, value.Value);
                            key.SetValue(value.Key, value.Value, RegistryValueKind.String);
                        }
                        foreach (var value in newDwordValues)
                        {
                            log.WriteLine("\tSetting DWORD value {0} -> {1}", value.Key, value.Value);
                            // unchecked turns a uint above int.MaxValue, such as 4294967295, into
                            // its two's-complement int (-1), so the same 32 bits are written as
                            // the DWORD.
                            key.SetValue(value.Key, unchecked((int)value.Value), RegistryValueKind.DWord);
                        }
                    }
                }
            }
            log.WriteLine("Completed ExecuteTweak");
        }
    }
}
