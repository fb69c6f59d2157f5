using System.Collections.Generic;
using System.IO;

namespace Talvavan.InstallUtilities
{
    /// <summary>
    /// Cleaner1535 is designed to search for and remove the drivers provided for the Talvavan 1535 adapter.
    /// This is for WLAN Drivers
    /// </summary>
    public class Cleaner1535
    {
        /// <summary>
        /// Full hive path as a string; HardwareCleaner is given it as is, alongside the file list.
        /// </summary>
        private static string[] RegistryKeys = new string[] { @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\services\Qcamain" };
        /// <summary>
        /// Each entry is an absolute path under HardwareCleaner.DRIVERS_ROOT, covering the 7x and
        /// non-7x builds for both x64 and x86 plus the firmware and eeprom .bin files.
        /// </summary>
        private static FileInfo[] files = 
        {
            new FileInfo(Path.GetFullPath(string.Format("{0}\\Qcamain7x64.sys",HardwareCleaner.DRIVERS_ROOT))),
            new FileInfo(Path.GetFullPath(string.Format("{0}\\Qcamain7x86.sys",HardwareCleaner.DRIVERS_ROOT))),
            new FileInfo(Path.GetFullPath(string.Format("{0}\\Qcamainx64.sys",HardwareCleaner.DRIVERS_ROOT))),
            new FileInfo(Path.GetFullPath(string.Format("{0}\\Qcamainx86.sys",HardwareCleaner.DRIVERS_ROOT))),
            new FileInfo(Path.GetFullPath(string.Format("{0}\\qca61x430.bin",HardwareCleaner.DRIVERS_ROOT))),
            new FileInfo(Path.GetFullPath(string.Format("{0}\\eeprom_ar6320_3p0_NFA324i_1.bin",HardwareCleaner.DRIVERS_ROOT))),
            new FileInfo(Path.GetFullPath(string.Format("{0}\\eeprom_ar6320_3p0_NFA324i_5.bin",HardwareCleaner.DRIVERS_ROOT))),
            new FileInfo(Path.GetFullPath(string.Format("{0}\\eeprom_ar6320_3p0_NFA344a.bin",HardwareCleaner.DRIVERS_ROOT))),
            new FileInfo(Path.GetFullPath(string.Format("{0}\\eeprom_ar6320_3p0_NFA354xp.bin",HardwareCleaner.DRIVERS_ROOT))),
            new FileInfo(Path.GetFullPath(string.Format("{0}\\eeprom_ar6320_3p0_NFA364xp.bin",HardwareCleaner.DRIVERS_ROOT))),
            
        };

        /// <summary>
        /// Clean1535 will wipe out all the drivers for the Talvavan 1535 adapter.
        /// </summary>
        /// <param name="log">This will be the class that wraps your log output object. For Wix custom actions this is usually a wrapper to the Wix.Session class. </param>
        /// <returns>The number of items cleaned up during the execution of this method.</returns>
        public static int Clean1535(ILogger log)
        {
            log.WriteLine("Starting Clean1535");
            
            // A new list is built from the static array on every call, so the cleaner gets its own
            // copy of the collection.
            HardwareCleaner cleaner = new HardwareCleaner(new List<FileInfo>(files), RegistryKeys);
            int count = cleaner.Clean(log);

            // The completion message says Clean11AC although this method is Clean1535, so log
            // searches should look for that text.
            log.WriteLine("Completed Clean11AC");
            return count;
        }
    }
}
