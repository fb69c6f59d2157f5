/*
 * Deletes given files, then given registry key trees. Only items that exist at the time are
 * counted, so absent ones are skipped quietly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace Talvavan.InstallUtilities
{
    /// <summary>
    /// Deletes the given driver files and registry keys; each key is named by its full hive path.
    /// </summary>
    public class HardwareCleaner
    {
        public static string DRIVERS_ROOT = Path.GetFullPath(String.Format(@"{0}\system32\drivers", Environment.GetEnvironmentVariable("WINDIR")));

        private List<FileInfo> files;
        private string[] registryKeys;

        public HardwareCleaner(List<FileInfo> files, string[] registryKeys)
        {
            this.files = files;
            this.registryKeys = registryKeys;
        }

        /// <returns>The number of files and registry keys removed.</returns>
        public int Clean(ILogger log)
        {
            int count = 0;
            foreach (var file in files)
            {
                if (file.Exists)
                {
                    log.WriteLine("Removing file {0}", file.FullName);
                    file.Delete();
                    count++;
                }
            }
            foreach (var key in registryKeys)
            {
                // The part before the first backslash picks the hive:
                // "HKEY_CURRENT_USER\Software\X" gives CurrentUser and path Software\X. Any other
                // prefix, even a misspelled one, maps to LocalMachine. A key with no backslash
                // makes IndexOf return -1, and Substring then throws.
                var split = key.IndexOf('\\');
                var hive = key.Substring(0, split) == "HKEY_CURRENT_USER" ? Registry.CurrentUser : Registry.LocalMachine;
                var path = key.Substring(split + 1);
                // The key is opened only to test that it exists and is closed before
                // DeleteSubKeyTree removes it with all its subkeys.
                using (var existing = hive.OpenSubKey(path))
                {
                    if (existing == null)
                        continue;
                }
                log.WriteLine("Removing registry key {0}", key);
                hive.DeleteSubKeyTree(path);
                count++;
            }
            return count;
        }
    }
}
