using System;
using System.IO;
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

            Assert.Equal("diagnostics line\n", output);
        }

        [Fact]
        public void ExecuteCommandReportsAMissingExecutable()
        {
            var missing = Path.Combine(Path.GetTempPath(), "no-such-kstat.exe");

            var output = new ProcessData().executeCommand(missing, "-v");

            Assert.Equal(string.Format("\tERROR: The file \"{0}\" does not exist.\r\n", missing), output);
        }

        [Fact]
        public void ExecuteDxDiagReportsAMissingDxDiag()
        {
            var output = new ProcessData().executeDxDiag();

            Assert.StartsWith("Starting \"", output);
            Assert.Contains("dxdiag.exe\" does not exist.\r\n", output);
        }
    }
}
