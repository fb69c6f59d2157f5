namespace Talvavan.InstallUtilities
{
    /// <summary>
    /// Removes the vendor's filter driver packages (class Network Service) from the driver store.
    /// </summary>
    public class FilterDriverCleaner
    {
        /// <returns>The number of driver packages scheduled for removal.</returns>
        public static int RemoveFilterDriverFromCache(ILogger log)
        {
            log.WriteLine("Starting RemoveFilterDriverFromCache");
            int count = 0;
            foreach (var hw in PnPHardware.parseHardware(new PnPUtil().ListDrivers(log)))
            {
                if ((hw.DriverPackageProvider.Contains("Talvavan") || hw.DriverPackageProvider.Contains("Killer")) && hw.DriverClass == "Network Service")
                {
                    log.WriteLine("Removing driver package {0}", hw.InfFile);
                    count += hw.removeDriver(log);
                }
            }
            log.WriteLine("Completed RemoveFilterDriverFromCache");
            return count;
        }
    }
}
