using System;
using System.Diagnostics;
using System.IO;

namespace Talvavan.InstallUtilities
{
     ///<Summary>
    ///This class wraps the netcfg.exe utility and runs it through the
    ///System.Diagnostics.Process class.
    ///</Summary>
    public class NetCFG
    {
        /// <summary>
        /// On 64-bit Windows a 32-bit process sees system32 redirected to the 32-bit folder, so
        /// sysnative is used there to reach the native 64-bit netcfg.exe.
        /// </summary>
        private string NetCFG_exe = System.IO.Path.GetFullPath(string.Format("{0}\\{1}\\{2}", System.Environment.GetEnvironmentVariable("WINDIR"), (System.Environment.Is64BitOperatingSystem && !System.Environment.Is64BitProcess ? "sysnative" : "system32"), "netcfg.exe"));
        /// <summary>
        /// This path has no sysnative branch because the command runs later from the RunOnce key,
        /// outside this process and its file system redirection.
        /// </summary>
        private string ContextInsensitiveNetCFG_exe = System.IO.Path.GetFullPath(string.Format("{0}\\system32\\netcfg.exe", System.Environment.GetEnvironmentVariable("WINDIR")));
        /// <summary>
        /// This class member is used to execute and wait on the NetCFG executable.
        /// </summary>
        private Process process;
        /// <summary>
        /// The amount of time (in milliseconds) the process is allowed to run before it is killed.
        /// </summary>
        public int Timeout { get; set; }
        /// <summary>
        /// This is the default constructor for the NetCFG class.
        /// </summary>
        public NetCFG()
        {
            process = new Process();
            process.StartInfo.FileName = NetCFG_exe;
            // Both streams are redirected, so the caller must read them or a chatty netcfg can
            // fill the pipe buffer and stall before it exits.
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            // Default of 45000 ms, that is 45 seconds, per netcfg call.
            this.Timeout = 45000;
        }

        /// <summary>
        /// This function wraps the netcfg -s n command and returns to the user the 
        /// results of the command as a large string.
        /// </summary>
        /// <returns>
        /// String output is a large string that will contain all the services registered with a <em>netcfg -s n</em> command.
        /// </returns>
        public string ListServices(ILogger logger)
        {
            process.StartInfo.Arguments = "-s n";
            process.Start();
            string retvalue;
            // Output is read while netcfg runs, so a long listing cannot fill the pipe and stall it;
            // on a timeout the log line is written, the process is killed, and whatever it printed
            // is still returned.
            var output = process.StandardOutput.ReadToEndAsync();
            bool success = process.WaitForExit(this.Timeout);
            if (!success)
            {
                process.Kill();
                logger.WriteLine(@"Execution timed out after ""{0} ms""", this.Timeout);

            }
            retvalue = output.Result;
            process.Close();
            return retvalue;
        }


        /// <summary>
        /// Static so each call in the same process gets a distinct value name, RemoveService1,
        /// RemoveService2 and so on; two calls would otherwise overwrite one RunOnce value.
        /// </summary>
        private static int keyNumber = 0;
        /// <summary>
        /// This function schedules a netcfg -u command in the RunOnce registry key to uninstall a driver at next logon.
        /// </summary>
        /// <param name="logger">This is the handle used to write progress out to the installer log or console.</param>
        /// <param name="description">This is the device name or GUID used to remove the device</param>
        /// <returns>Always 1.</returns>
        public int DeleteServiceRunOnce(ILogger logger, string description)
        {
            ++keyNumber;
            string removeService = string.Format("RemoveService{0}",keyNumber);
            string command= string.Format("{0} -u {1}",ContextInsensitiveNetCFG_exe, description);
            
            logger.WriteLine(@"Creating Value {0}\{1} assigning the value {2}", RunOnceEntry.RUNONCE_KEY, removeService, command);
            RunOnceEntry.CreateRunOnceEntry(removeService, command);
            

            return 1;
        }

        /// <summary>
        /// This function wraps the netcfg -u command which is used to uninstall a driver.
        /// </summary>
        /// <param name="logger">This is the handle used to write progress out to the installer log or console.</param>
        /// <param name="description">This is the device name or GUID used to remove the device</param>
        /// <returns>True if the command finished within the timeout.</returns>
        public bool DeleteService(ILogger logger, string description)
        {
            process.StartInfo.Arguments = "-u " + description;
            process.Start();
            bool success = process.WaitForExit(this.Timeout);
            if (!success)
            {
                process.Kill();
                // A timeout is raised as an exception here, whereas ListServices only logs it and
                // carries on.
                throw new System.ExecutionEngineException(string.Format(@"Execution timed out after ""{0} ms""", this.Timeout));
            }
            string retData = process.StandardOutput.ReadToEnd();
            process.Close();
            logger.Write(retData);
            return success;
        }

    }
}
