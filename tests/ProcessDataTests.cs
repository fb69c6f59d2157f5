/*
 * Tests the process helper's command runner and its dxdiag report reader on a Unix-like host,
 * using /bin/echo, a missing path and a shell script saved as dxdiag.exe. The static constructor
 * points WINDIR at an empty temporary folder before the class is first used, so the dxdiag
 * location resolves under it. The last test writes its script there and removes it again.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace TalvoDor
{
    public class ProcessDataTests
    {
        static ProcessDataTests()
        {
            // ProcessData reads WINDIR once, when the type is first used: point it at a folder
            // that holds no dxdiag.exe.
            var windir = Path.Combine(Path.GetTempPath(), "talvodor-windir-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(windir, "System32"));
            Environment.SetEnvironmentVariable("WINDIR", windir);
        }

        [Fact]
        public void ExecuteCommandReturnsTheProgramsOutput()
        {
            var output = new ProcessData().executeCommand("/bin/echo", "diagnostics line");

            // echo ends its output with a newline, and the result comes back unchanged, trailing
            // "\n" included.
            Assert.Equal("diagnostics line\n", output);
        }

        [Fact]
        public void ExecuteCommandReportsAMissingExecutable()
        {
            var missing = Path.Combine(Path.GetTempPath(), "no-such-kstat.exe");

            var output = new ProcessData().executeCommand(missing, "-v");

            // When the executable is absent, only this tab-prefixed, CRLF-ended message is
            // returned.
            Assert.Equal(string.Format("\tERROR: The file \"{0}\" does not exist.\r\n", missing), output);
        }

        [Fact]
        public void ExecuteDxDiagReportsAMissingDxDiag()
        {
            var output = new ProcessData().executeDxDiag();

            Assert.StartsWith("Starting \"", output);
            Assert.Contains("dxdiag.exe\" does not exist.\r\n", output);
        }

        [Fact]
        public void ExecuteDxDiagReadsTheFinishedReportFromATempFolderWithASpace()
        {
            // A dxdiag that takes the report's Windows path as one argument after /t, starts the
            // report and finishes it a moment later.
            var dxdiag = ProcessData.system32.Replace('\\', '/') + "/dxdiag.exe";
            // The script exits unless it gets exactly four arguments, so a report path split at
            // its space fails. It writes the first line, waits two seconds and then appends the
            // second, so reading too early would miss "Display Devices".
            File.WriteAllText(dxdiag, "#!/bin/sh\n[ $# -eq 4 ] || exit 1\nf=$(printf '%s' \"$4\" | tr '\\\\' /)\n"
                + "echo 'System Information' > \"$f\"\nsleep 2\necho 'Display Devices' >> \"$f\"\n");
            // A file written by File.WriteAllText has no execute bit, so the shell script could
            // not be started without this.
            Process.Start("chmod", "+x " + dxdiag).WaitForExit();
            var temp = Path.Combine(Path.GetTempPath(), "talvodor temp " + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(temp);
            // Environment variables are process-wide, so TEMP is restored in the finally block for
            // the other tests.
            var savedTemp = Environment.GetEnvironmentVariable("TEMP");
            Environment.SetEnvironmentVariable("TEMP", temp);
            try
            {
                var run = Task.Run(() => new ProcessData().executeDxDiag());

                // The 30-second limit turns a reader that waits forever into a failure instead of
                // a hung run.
                Assert.True(run.Wait(TimeSpan.FromSeconds(30)), "dxdiag's report was not read");
                Assert.Contains("System Information\nDisplay Devices\n", run.Result);
                // The report file must be removed after it has been read.
                Assert.False(File.Exists(Path.Combine(temp, "dxdiag.log")));
            }
            finally
            {
                Environment.SetEnvironmentVariable("TEMP", savedTemp);
                File.Delete(dxdiag);
                Directory.Delete(temp, true);
            }
        }
    }
}
