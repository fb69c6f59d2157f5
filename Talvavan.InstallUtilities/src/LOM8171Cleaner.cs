using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Talvavan.InstallUtilities
{
    // This cleaner wipes out the LOM 8171 specific drivers and any bound OEM versions of those drivers.
    public class LOM8171Cleaner
    {
        // The registry keys that need to be removed for the LOM8171 to be uninstalled correctly.
        private static string[] RegistryKeys = new string[] { @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\services\Ke2400" };
        // The Files that need to be removed for the LOM8171 to be uninstalled.
        private static FileInfo[] files = 
        {
            new FileInfo(Path.GetFullPath(string.Format("{0}\\e24w8x64.sys",HardwareCleaner.DRIVERS_ROOT))),
            new FileInfo(Path.GetFullPath(string.Format("{0}\\e24w8x86.sys",HardwareCleaner.DRIVERS_ROOT))),
            new FileInfo(Path.GetFullPath(string.Format("{0}\\e24w7x64.sys",HardwareCleaner.DRIVERS_ROOT))),
            new FileInfo(Path.GetFullPath(string.Format("{0}\\e24w7x86.sys",HardwareCleaner.DRIVERS_ROOT))),
        };


        /// <summary>
        /// This will remove the LOM 8171 drivers.
        /// </summary>
        /// <param name="log">This is the interface for logging.</param>
        /// <returns>returns the count of drivers and registry entries removed.</returns>
        public static int CleanLOM8171(ILogger log)
        {
            log.WriteLine("Starting CleanLOM8171");
            // Known driver files and the service key are removed first; the OEM inf scan below
            // runs afterwards regardless of the count.
            HardwareCleaner cleaner = new HardwareCleaner(new List<FileInfo>(files), RegistryKeys);
            int count = cleaner.Clean(log);

            log.WriteLine("Completed CleanLOM8171");

            // Only the top level of the Windows inf folder is searched, matching the oem*.inf
            // copies that Windows makes of installed third-party packages.
            HardwareDriver[] drivers = HardwareDriver.detectHardware(Path.GetFullPath(string.Format("{0}\\inf", System.Environment.GetEnvironmentVariable("WINDIR"))), "oem*.inf", SearchOption.TopDirectoryOnly);
            log.WriteLine("Parsing Complete: drivers = " + drivers.Count());
            foreach (HardwareDriver driver in drivers)
            {
                // An inf must name either Talvavan or Killer and also contain ",9.0.0." to be
                // removed, which narrows removal to one version line of those packages.
                if (driver.Contents.Contains("Talvavan") || driver.Contents.Contains("Killer"))
                {
                    if (driver.Contents.Contains(",9.0.0."))
                    {
                        log.WriteLine(string.Format("Removing hardware {0}", driver.FileName.Name));
                        // Removed inf packages are not added to count, so the return value covers
                        // only the file and registry cleanup.
                        log.WriteLine("Result: {0}", driver.removeDriver(log));
                    }
                }


            }
            // Returns the HardwareCleaner count only.
            return count;
        }
    }
}
