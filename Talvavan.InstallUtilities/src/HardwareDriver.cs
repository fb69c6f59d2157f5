using System.IO;
using System.Linq;

namespace Talvavan.InstallUtilities
{
    /// <summary>
    /// One driver INF file with its text, as found by detectHardware.
    /// </summary>
    public class HardwareDriver
    {
        public FileInfo FileName { get; set; }
        public string Contents { get; set; }

        public static HardwareDriver[] detectHardware(string folder, string pattern, SearchOption option)
        {
            return new DirectoryInfo(folder).GetFiles(pattern, option)
                .Select(f => new HardwareDriver { FileName = f, Contents = File.ReadAllText(f.FullName) })
                .ToArray();
        }

        /// <summary>
        /// Schedules removal of the package by its published name (the oem*.inf file name).
        /// </summary>
        public int removeDriver(ILogger log)
        {
            PnPUtil putil = new PnPUtil();
            return putil.DeleteDriver(log, FileName.Name, true);
        }
    }
}
