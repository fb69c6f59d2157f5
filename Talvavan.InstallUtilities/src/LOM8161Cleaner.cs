/*
 * Removes the leftovers of one network driver in two passes. First a HardwareCleaner gets four
 * fixed .sys paths under HardwareCleaner.DRIVERS_ROOT and one service registry key. Then every
 * oem*.inf directly in %WINDIR%\inf is examined through HardwareDriver.detectHardware, and
 * removeDriver is called on each one whose text names Talvavan or Killer and carries a ",8.0.2."
 * or ",8.1.0." version fragment. The method returns only the HardwareCleaner result; the INF
 * removals are logged but not counted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Talvavan.InstallUtilities
{
    public class LOM8161Cleaner
    {
        private static string[] RegistryKeys = {
            @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\services\Ke2200"
        };

        private static FileInfo[] files = {
            new FileInfo(Path.GetFullPath(string.Format("{0}\\e22w8x64.sys", HardwareCleaner.DRIVERS_ROOT))),
            new FileInfo(Path.GetFullPath(string.Format("{0}\\e22w8x86.sys", HardwareCleaner.DRIVERS_ROOT))),
            new FileInfo(Path.GetFullPath(string.Format("{0}\\e22w7x64.sys", HardwareCleaner.DRIVERS_ROOT))),
            new FileInfo(Path.GetFullPath(string.Format("{0}\\e22w7x86.sys", HardwareCleaner.DRIVERS_ROOT)))
         };

        public static int CleanLOM8161(ILogger log)
        {
            log.WriteLine("Starting CleanLOM8161");
            // The static array is copied into a new list, so the cleaner gets its own list rather
            // than the shared array.
            HardwareCleaner cleaner = new HardwareCleaner(new List<FileInfo>(files) , RegistryKeys);
            int result = cleaner.Clean(log);
            log.WriteLine("Completed CleanLOM8161");

            var inffolder = Path.GetFullPath(String.Format("{0}\\inf", Environment.GetEnvironmentVariable("WINDIR")));
            var drivers = HardwareDriver.detectHardware(inffolder, "oem*.inf", SearchOption.TopDirectoryOnly);
            log.WriteLine("Parsing Complete: drivers = " + drivers.Count());
            foreach(var hw in drivers)
            {
                // The vendor check and the version check below are case-sensitive substring tests
                // on the whole INF text, so a match anywhere in the file counts.
                if(hw.Contents.Contains("Talvavan") || hw.Contents.Contains("Killer"))
                {
                    // The leading comma ties each pattern to a version that follows a date, as in
                    // an INF DriverVer line of the form "date,8.1.0.x". Without it, "8.1.0." could
                    // also match unrelated numbers.
                    if (hw.Contents.Contains(",8.0.2.") || hw.Contents.Contains(",8.1.0."))
                    {
                        log.WriteLine(String.Format("Removing hardware {0}",hw.FileName.Name));
                        log.WriteLine("Result: {0}", hw.removeDriver(log));
                    }
                }
            }

            return result;
        }
    }
}
