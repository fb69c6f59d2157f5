/*
 * Wraps pnputil.exe. ListDrivers runs it with -e and returns its captured standard output, while
 * DeleteDriver does not run it at all but queues a pnputil -d command as a RunOnce registry value
 * for the next logon.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Talvavan.InstallUtilities
{
    public class PnPUtil
    {
        /// <summary>
        /// A 32-bit process on 64-bit Windows is redirected from system32 to the 32-bit folder, so
        /// sysnative is used to reach the 64-bit pnputil.
        /// </summary>
        private String PnPUtil_exe = Path.GetFullPath(String.Format(@"{0}\{1}\{2}", Environment.GetEnvironmentVariable("WINDIR"), (Environment.Is64BitOperatingSystem && (!Environment.Is64BitProcess)) ? "sysnative" : "system32", "PnPutil.exe"));
        private String ContextInsensitivePnPUtil_exe = Path.GetFullPath(String.Format(@"{0}\system32\pnputil.exe", Environment.GetEnvironmentVariable("WINDIR")));
        
        public int Timeout { get; set; }

        private Process process;
        
        public PnPUtil() {
            process = new Process();
            //Retrieve the app's exe file
            process.StartInfo.FileName = PnPUtil_exe;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            Timeout = 45000;
        }

        public String ListDrivers(ILogger logger)
        {
            String dataout;
            Execute(logger, "-e", out dataout);
            return dataout;
        }

        public int DeleteDriver(ILogger logger, String description) {
            return DeleteDriver(logger, description, true);
        }

        /// <summary>
        /// Static, so every instance numbers its RunOnce values in one sequence: RemoveDriver1,
        /// RemoveDriver2, and so on.
        /// </summary>
        private static int keyNumber = 0;

        public int DeleteDriver(ILogger logger, String description, bool force)
        {
            keyNumber++;
            

            var key = String.Format("RemoveDriver{0}", keyNumber);
            // Quotes are stripped so the name cannot close the quoted argument early. For example,
            // oem12.inf with force set gives <windir>\system32\pnputil.exe -f -d "oem12.inf".
            var value = String.Format (@"{0} {1} -d ""{2}""", ContextInsensitivePnPUtil_exe, force ? "-f" : "", (description ?? "").Replace("\"", ""));

            logger.WriteLine("Creating Value {0}\\{1} assigning the value {2}", RunOnceEntry.RUNONCE_KEY, key, value);
            RunOnceEntry.CreateRunOnceEntry(key, value);
            return 1;
        }


        private bool Execute(ILogger logger, String args, out String dataout)
        {
            process.StartInfo.Arguments = args;
            process.Start();
            // Output is read while the child runs, so a listing larger than the pipe buffer cannot
            // block it before it exits.
            var output = process.StandardOutput.ReadToEndAsync();
            
            // On timeout the child is killed and an exception is thrown, so a normal return always
            // carries true.
            var exited = process.WaitForExit(Timeout);

            if (!exited)
            {
                process.Kill();
                throw new ExecutionEngineException(String.Format("Execution timed out after \"{0} ms\"", Timeout));
            }

            dataout = output.Result;
            logger.Write(dataout);
            return exited;
        }
    }
}
