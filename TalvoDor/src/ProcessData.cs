/*
 * Runs Windows diagnostic tools and returns their reports as text for the window to append.
 * executeCommand starts a tool with redirected standard output and returns everything it printed.
 * executeDxDiag has dxdiag write a text report to a file in TEMP, waits for that file, and returns
 * a header, the report and a breaker line. Both methods return an error line, without starting
 * anything, when the executable is missing.
 */
using System;
using System.Text;
using System.IO;

namespace TalvoDor
{
    class ProcessData
    {
        /// <summary>
        /// Section separator: a dashed line followed by a blank line.
        /// </summary>
        public const string BREAKER = "--------------------------------------------------------------------------------\r\n\r\n";
        /// <summary>
        /// Computed once, when the class is first used; if WINDIR is unset, Format yields
        /// \System32, which GetFullPath resolves against the root of the current drive.
        /// </summary>
        public static string system32 = Path.GetFullPath(string.Format("{0}\\System32", Environment.GetEnvironmentVariable("WINDIR")));

        //Run dxdiag.exe
        public string executeDxDiag()
        {
            StringWriter output = new StringWriter();

            string exe = Path.GetFullPath(string.Format("{0}\\dxdiag.exe", system32));
            // The report file lives in TEMP; any report left from an earlier run is deleted first,
            // so the wait below cannot mistake a stale file for a new one.
            string tempfile = Path.GetFullPath(string.Format("{0}\\dxdiag.log", Environment.GetEnvironmentVariable("TEMP")));
            // /t makes dxdiag save its report as text to the given file; the path is quoted so
            // that spaces in TEMP do not split the argument.
            string arguments = string.Format("/whql:off /dontskip /t \"{0}\"", tempfile);

            output.Write(String.Format("Starting \"{0}\" with arguments \"{1}\"\r\n", exe, arguments));

            if (File.Exists(tempfile))
            {
                try
                {
                    File.Delete(tempfile);
                }
                catch (Exception deleteError)
                {
                    // A failed delete is noted in the output but does not stop the run.
                    output.Write(String.Format("\tERROR Deleting file \"{0}\" \r\n {1}\r\n", tempfile, deleteError.Message));
                }
            }

            if (!File.Exists(exe))
            {
                output.Write( String.Format("\tERROR: The file \"{0}\" does not exist.\r\n", exe));
                return output.ToString();
            }

            System.Diagnostics.ProcessStartInfo startinfo = new System.Diagnostics.ProcessStartInfo();

            startinfo.FileName = exe;
            startinfo.Arguments = arguments;

            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo = startinfo;
            // Output is not redirected here; the result comes only from the report file.
            process.Start();

            int exittimer = 0;
            // Polls up to 500 times at 1250 ms until the report exists and dxdiag, which creates it
            // before writing it, has exited, so a missing report can block this thread for about
            // 625 seconds before giving up.
            while ((!File.Exists(tempfile) || !process.HasExited) && exittimer < 500)
            {
                System.Threading.Thread.Sleep(1250);
                exittimer++;
            }
            // The process handle is released whether or not dxdiag has exited; the process is not
            // killed when the wait gives up.
            process.Dispose();

            if (File.Exists(tempfile))
            {
                // The file is read with Encoding.Default unless a byte-order mark at its start
                // names another encoding.
                using (StreamReader sr = new StreamReader(tempfile,Encoding.Default,true))
                {
                    output.Write(sr.ReadToEnd());
                }
                try
                {
                    // The report is removed after reading so the next run starts without one.
                    File.Delete(tempfile);
                }
                catch (Exception deleteError)
                {
                    output.Write(String.Format("\tERROR Deleting file \"{0}\" \r\n {1}\r\n", tempfile, deleteError.Message));
                }
            }
            else
            {
                output.Write(String.Format("\tERROR file \"{0}\" does not exist\r\n", tempfile));
            }

            output.Write(BREAKER);
            return output.ToString();
        }

        //Run ipconfig.exe or kstat.exe
        public string executeCommand(string executable, string args)
        {
            // Only standard output is returned; standard error is not redirected and the exit code
            // is not checked.
            StringWriter output = new StringWriter();
            if (!File.Exists(executable))
            {
                output.Write(String.Format("\tERROR: The file \"{0}\" does not exist.\r\n", executable));
                return output.ToString();
            }

            System.Diagnostics.ProcessStartInfo startinfo = new System.Diagnostics.ProcessStartInfo();
            startinfo.FileName = executable;
            startinfo.Arguments = args;
            // UseShellExecute has to be false for standard output to be redirected.
            startinfo.UseShellExecute = false;
            startinfo.RedirectStandardOutput = true;
            // Console tools such as ipconfig write in the OEM code page of the current culture,
            // for example 437 or 850, so decoding with that code page keeps accented characters
            // intact.
            startinfo.StandardOutputEncoding = Encoding.GetEncoding(System.Globalization.CultureInfo.CurrentCulture.TextInfo.OEMCodePage);

            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(startinfo))
            {
                // ReadToEnd blocks until the tool closes its output stream, normally when it
                // exits, so no separate wait is needed.
                using (StreamReader sr = process.StandardOutput)
                {
                    output.Write( sr.ReadToEnd());
                }
            }
            return output.ToString();


        }
    }
}
