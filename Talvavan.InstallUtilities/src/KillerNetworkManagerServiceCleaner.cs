using System;

namespace Talvavan.InstallUtilities
{
    /// <summary>
    /// Schedules netcfg -u for every network service component whose netcfg -s n line names Killer.
    /// </summary>
    public class KillerNetworkManagerServiceCleaner
    {
        /// <returns>The number of components scheduled for removal.</returns>
        public static int CleanKillerNetworkManagerService(ILogger log)
        {
            log.WriteLine("Starting CleanKillerNetworkManagerService");
            NetCFG netcfg = new NetCFG();
            int count = 0;
            foreach (var line in netcfg.ListServices(log).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (line.Contains("Killer"))
                {
                    // Each line is the component id followed by its description.
                    var componentId = line.Trim().Split(' ')[0];
                    log.WriteLine("Removing network service {0}", componentId);
                    count += netcfg.DeleteServiceRunOnce(log, componentId);
                }
            }
            log.WriteLine("Completed CleanKillerNetworkManagerService");
            return count;
        }
    }
}
