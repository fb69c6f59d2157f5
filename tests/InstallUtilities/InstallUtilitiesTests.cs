/*
 * Tests of the install utility library that run its actions against a temporary Windows folder and
 * real registry keys under HKEY_LOCAL_MACHINE, then check the files, keys, properties and RunOnce
 * values left behind. The test class shares one WindowsFolder. Each test's constructor points
 * WINDIR, TEMP and ProgramData at it, deletes inf files and registry keys that earlier tests may
 * have left, recreates an empty RunOnce key and redirects console output, and Dispose undoes these
 * steps. Static helpers write registry keys and minimal INF files as input, and RunOnce reads back
 * the commands an action scheduled, in ordinal order of their value names.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using Xunit;

namespace Talvavan.InstallUtilities
{
    /// <summary>
    /// One temporary Windows folder (with the PnPutil.exe and netcfg.exe stand-ins) for the whole
    /// run: the library builds its WINDIR paths once per process.
    /// </summary>
    public class WindowsFolder : IDisposable
    {
        /// <summary>
        /// A new GUID in "N" form (32 hex digits, no hyphens) gives each run its own folder under
        /// the temp path, so a folder left by an aborted run never collides with this one.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "talvavan-install-" + Guid.NewGuid().ToString("N"));
        public string Windir => Path.Combine(Root, "Windows");
        public string Drivers => Path.Combine(Windir, "system32", "drivers");
        public string Inf => Path.Combine(Windir, "inf");
        /// <summary>
        /// Matches the ProgramData variable the test constructor sets, so this is the folder the
        /// data cleanup tests expect to be removed.
        /// </summary>
        public string Data => Path.Combine(Root, "ProgramData", "Talvavan");

        public WindowsFolder()
        {
            // CreateDirectory makes every missing parent, so this one call also creates Windows
            // and system32, which the copies below need.
            Directory.CreateDirectory(Drivers);
            Directory.CreateDirectory(Inf);
            Directory.CreateDirectory(Path.Combine(Root, "Temp"));
            // Both executables are copied from the test assembly's folder into system32, where the
            // tests expect the commands the library runs or schedules to be found. File.Copy would
            // throw if a target already existed, and the fresh Root folder rules that out.
            foreach (var exe in new[] { "PnPutil.exe", "netcfg.exe" })
                File.Copy(Path.Combine(Path.GetDirectoryName(typeof(WindowsFolder).Assembly.Location), exe), Path.Combine(Windir, "system32", exe));
        }

        public void Dispose()
        {
            // The recursive delete removes everything created under Root, including the copied
            // executables.
            Directory.Delete(Root, true);
        }
    }

    /// <summary>
    /// xUnit creates a new instance for each test, so the constructor and Dispose bracket every
    /// test while the WindowsFolder fixture is created once and shared.
    /// </summary>
    public class InstallUtilitiesTests : IClassFixture<WindowsFolder>, IDisposable
    {
        const string ADAPTERS = @"SYSTEM\CurrentControlSet\Control\Class\{4d36e972-e325-11ce-bfc1-08002be10318}";
        const string NETSERVICES = @"SYSTEM\CurrentControlSet\Control\Class\{4d36e974-e325-11ce-bfc1-08002be10318}";
        const string SERVICES = @"SYSTEM\CurrentControlSet\services\";
        const string QUARALOR = @"Software\Talvavan\QUARALOR";
        /// <summary>
        /// savedVariables is filled in this same order and Dispose restores by index, so the two
        /// arrays must stay aligned.
        /// </summary>
        static readonly string[] Variables = { "WINDIR", "TEMP", "ProgramData" };

        readonly WindowsFolder w;
        /// <summary>
        /// Holds null for a variable that was unset; SetEnvironmentVariable with null deletes the
        /// variable, so Dispose restores the unset state too.
        /// </summary>
        readonly string[] savedVariables;
        /// <summary>
        /// Taken in the field initializer, before the constructor calls Console.SetOut, so this is
        /// the writer that was in use before the test.
        /// </summary>
        readonly TextWriter savedOut = Console.Out;
        /// <summary>
        /// Collects what the library writes to the console; DetectBriveriaHardwareSetsTheProperty
        /// searches it for the property message.
        /// </summary>
        readonly StringWriter output = new StringWriter();
        /// <summary>
        /// Library calls made directly, outside a Session, need a logger; this one discards its
        /// text.
        /// </summary>
        readonly ILogger log = new TextLogger(TextWriter.Null);

        public InstallUtilitiesTests(WindowsFolder w)
        {
            this.w = w;
            // Read before the variables are overwritten below.
            savedVariables = Variables.Select(Environment.GetEnvironmentVariable).ToArray();
            Environment.SetEnvironmentVariable("WINDIR", w.Windir);
            Environment.SetEnvironmentVariable("TEMP", Path.Combine(w.Root, "Temp"));
            Environment.SetEnvironmentVariable("ProgramData", Path.Combine(w.Root, "ProgramData"));
            // The inf folder belongs to the shared fixture, so INF files written by a previous
            // test are deleted before this test writes its own.
            foreach (var inf in Directory.GetFiles(w.Inf))
                File.Delete(inf);
            // Deleting first also removes keys left behind by an interrupted earlier run.
            DeleteKeys();
            // RunOnce() opens this key without a null check, and the equality checks on its values
            // assume only this test's entries, so the key is recreated empty every time.
            Registry.LocalMachine.CreateSubKey(RunOnceEntry.RUNONCE_KEY).Close();
            Console.SetOut(output);
        }

        public void Dispose()
        {
            Console.SetOut(savedOut);
            DeleteKeys();
            for (int i = 0; i < Variables.Length; i++)
                Environment.SetEnvironmentVariable(Variables[i], savedVariables[i]);
        }

        static void DeleteKeys()
        {
            // Passing false makes DeleteSubKeyTree skip keys that do not exist instead of
            // throwing, since most tests create only some of them.
            foreach (var key in new[] { ADAPTERS, NETSERVICES, SERVICES + "Qcamain", SERVICES + "Ke2200", SERVICES + "Ke2400", RunOnceEntry.RUNONCE_KEY })
                Registry.LocalMachine.DeleteSubKeyTree(key, false);
        }

        /// <summary>
        /// Hands the action a Session over an empty dictionary and fails the test unless it returns
        /// Success; the dictionary is returned so a test can read the properties the action set, as
        /// with properties["isBRIVERIAHardware"].
        /// </summary>
        static Dictionary<string, string> Run(Func<Session, ActionResult> action)
        {
            var properties = new Dictionary<string, string>();
            Assert.Equal(ActionResult.Success, action(new Session(properties)));
            return properties;
        }

        /// <summary>
        /// Takes name/value pairs, so an odd count throws at namesAndValues[i + 1]. Every value is
        /// stored as a string, an empty name sets the key's default value, and CreateSubKey also
        /// opens an existing key and adds the values to it.
        /// </summary>
        static void Key(string path, params string[] namesAndValues)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(path))
                for (int i = 0; i < namesAndValues.Length; i += 2)
                    key.SetValue(namesAndValues[i], namesAndValues[i + 1]);
        }

        /// <summary>
        /// Throws if the key is missing, because OpenSubKey then returns null. A missing value
        /// gives null, and a DWORD comes back as a boxed int, which is why some checks compare with
        /// 1 or 0 rather than "1".
        /// </summary>
        static object Value(string path, string name)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(path))
                return key.GetValue(name);
        }

        static bool KeyExists(string path)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(path))
                return key != null;
        }

        /// <summary>
        /// Values are ordered by name with ordinal comparison and only their data is returned, so
        /// an expected array lists commands in the order of the value names the library chose, not
        /// the order they were written.
        /// </summary>
        static string[] RunOnce()
        {
            using (var key = Registry.LocalMachine.OpenSubKey(RunOnceEntry.RUNONCE_KEY))
                return key.GetValueNames().OrderBy(n => n, StringComparer.Ordinal).Select(n => (string)key.GetValue(n)).ToArray();
        }

        /// <summary>
        /// Each file gets the content "x"; the full paths are returned so tests can check them with
        /// File.Exists.
        /// </summary>
        string[] Touch(string folder, params string[] names)
        {
            Directory.CreateDirectory(folder);
            foreach (var name in names)
                File.WriteAllText(Path.Combine(folder, name), "x");
            return names.Select(n => Path.Combine(folder, n)).ToArray();
        }

        void Inf(string name, string provider, string classGuid, string driverVer)
        {
            File.WriteAllText(Path.Combine(w.Inf, name), string.Format(
                "[Version]\r\nClass=Net\r\nClassGuid={0}\r\nProvider=%Vendor%\r\nDriverVer={1}\r\n\r\n[Strings]\r\nVendor=\"{2}\"\r\n",
                classGuid, driverVer, provider));
        }

        /// <summary>
        /// The expected RunOnce command for a forced driver removal; in
        /// RunOnceCommandsOfPnPUtilAndNetCFG the unforced form has no -f and two spaces instead.
        /// </summary>
        string RemoveDriverCommand(string inf) => Path.Combine(w.Windir, "system32", "pnputil.exe") + " -f -d \"" + inf + "\"";

        [Fact]
        public void Clean11ACRemovesTheWlanDriverFilesAndServiceKey()
        {
            // Only these two named files are expected to go; other.sys checks that the action does
            // not empty the whole drivers folder.
            var removed = Touch(w.Drivers, "Qcamain7x64.sys", "eeprom_ar6320_3p0_NFA344a.bin");
            var kept = Touch(w.Drivers, "other.sys");
            Key(SERVICES + "Qcamain", "Start", "3");

            Run(Cleaner11AC_CA.Clean11AC);

            Assert.DoesNotContain(removed, File.Exists);
            Assert.True(File.Exists(kept[0]));
            Assert.False(KeyExists(SERVICES + "Qcamain"));
        }

        /// <summary>
        /// The row under key 0000 never matches, so the action has to look through every adapter
        /// key; the row under 0001 decides whether "1" or "0" is expected.
        /// </summary>
        [Theory]
        [InlineData(@"PCI\VEN_1969&DEV_E0A1", "1")]
        [InlineData(@"pci\ven_168c&dev_003e", "0")]
        public void DetectBriveriaHardwareSetsTheProperty(string matchingDeviceId, string expected)
        {
            Key(ADAPTERS + @"\0000", "MatchingDeviceId", @"pci\ven_8086&dev_1234");
            Key(ADAPTERS + @"\0001", "MatchingDeviceId", matchingDeviceId);

            var properties = Run(DetectBriveriaHardware_CA.DetectBriveriaHardware);

            Assert.Equal(expected, properties["isBRIVERIAHardware"]);
            // Checks the console message captured by output, as well as the property.
            Assert.Contains("Setting property \"isBRIVERIAHardware\" -> \"" + expected + "\"", output.ToString());
        }

        [Fact]
        public void RemoveFilterDriverFromCacheSchedulesTheVendorsNetworkServicePackages()
        {
            Key(NETSERVICES, "", "Network Service");
            Key(ADAPTERS, "", "Network adapters");
            // Each INF that is not expected is excluded in one way: oem2 has the adapter class
            // GUID and oem3 another provider. That leaves oem1 and oem4, the network-service
            // packages of the two providers the action is expected to pick.
            Inf("oem1.inf", "Killer", "{4d36e974-e325-11ce-bfc1-08002be10318}", "03/01/2016,1.1.0.2");
            Inf("oem2.inf", "Talvavan", "{4d36e972-e325-11ce-bfc1-08002be10318}", "03/01/2016,9.0.0.1");
            Inf("oem3.inf", "Contoso", "{4d36e974-e325-11ce-bfc1-08002be10318}", "03/01/2016,1.1.0.2");
            Inf("oem4.inf", "Talvavan Networks", "{4d36e974-e325-11ce-bfc1-08002be10318}", "03/01/2016,1.1.0.2");

            Run(FilterDriverCleaner_CA.RemoveFilterDriverFromCache);

            // The expected commands appear in the ordinal order of their RunOnce value names.
            Assert.Equal(new[] { RemoveDriverCommand("oem1.inf"), RemoveDriverCommand("oem4.inf") }, RunOnce());
        }

        [Fact]
        public void CleanJupiterRemovesTheLom8171FilesKeyAndVersion9Packages()
        {
            var removed = Touch(w.Drivers, "e24w8x64.sys", "e24w7x86.sys");
            Key(SERVICES + "Ke2400", "Start", "3");
            // oem2 has the same provider but an 8.x version, and oem3 a 9.x version from another
            // provider, so only oem1 is expected to be scheduled.
            Inf("oem1.inf", "Talvavan", "{4d36e972-e325-11ce-bfc1-08002be10318}", "02/02/2016,9.0.0.12");
            Inf("oem2.inf", "Killer", "{4d36e972-e325-11ce-bfc1-08002be10318}", "06/01/2015,8.1.0.3");
            Inf("oem3.inf", "Contoso", "{4d36e972-e325-11ce-bfc1-08002be10318}", "01/01/2017,9.0.0.1");

            Run(JupiterCleaner_CA.CleanJupiter);

            Assert.DoesNotContain(removed, File.Exists);
            Assert.False(KeyExists(SERVICES + "Ke2400"));
            Assert.Equal(new[] { RemoveDriverCommand("oem1.inf") }, RunOnce());
        }

        [Fact]
        public void CleanLOM8161RemovesTheLom8161FilesKeyAndVersion8Packages()
        {
            var removed = Touch(w.Drivers, "e22w8x64.sys", "e22w7x86.sys");
            Key(SERVICES + "Ke2200", "Start", "3");
            // Reverses CleanJupiter's case: here only the 8.x package oem2 is expected, and the
            // 9.x package oem1 stays.
            Inf("oem1.inf", "Talvavan", "{4d36e972-e325-11ce-bfc1-08002be10318}", "02/02/2016,9.0.0.12");
            Inf("oem2.inf", "Killer", "{4d36e972-e325-11ce-bfc1-08002be10318}", "06/01/2015,8.0.2.7");

            Run(LOM8161Cleaner_CA.CleanLOM8161);

            Assert.DoesNotContain(removed, File.Exists);
            Assert.False(KeyExists(SERVICES + "Ke2200"));
            Assert.Equal(new[] { RemoveDriverCommand("oem2.inf") }, RunOnce());
        }

        [Fact]
        public void TweakJupiterEnablesWowOnMatchingAdaptersAndTheDellTweakDisablesIt()
        {
            // Only 0000's id carries the subsys suffix, and only that adapter is expected to get
            // wowEnable; 0001, with the shorter id, stays without the value.
            Key(ADAPTERS + @"\0000", "MatchingDeviceId", @"pci\ven_168c&dev_003e&subsys_15251a56");
            Key(ADAPTERS + @"\0001", "MatchingDeviceId", @"pci\ven_168c&dev_003e");

            Run(JupiterHardwareSettingsTweaker_CA.TweakJupiter);

            // Compared with an int, so wowEnable must be written as a DWORD rather than a string.
            Assert.Equal(1, Value(ADAPTERS + @"\0000", "wowEnable"));
            Assert.Null(Value(ADAPTERS + @"\0001", "wowEnable"));

            // The second tweak, called directly with the logger, is expected to turn the same
            // value to 0 on the adapter the first tweak enabled.
            RomeHardwareSettingsTweaker.ExecuteTweakDell(log);

            Assert.Equal(0, Value(ADAPTERS + @"\0000", "wowEnable"));
        }

        [Fact]
        public void CleanKillerNetworkManagerServiceSchedulesNetcfgUninstall()
        {
            // Only tv_filter is expected to be scheduled; ms_server shows that other components
            // are left alone.
            Key(NETSERVICES + @"\0000", "ComponentId", "ms_server", "DriverDesc", "File and Printer Sharing");
            Key(NETSERVICES + @"\0001", "ComponentId", "tv_filter", "DriverDesc", "Killer Bandwidth Filter");

            Run(KillerNetworkManagerServiceCleaner_CA.CleanKillerNetworkManagerService);

            Assert.Equal(new[] { Path.Combine(w.Windir, "system32", "netcfg.exe") + " -u tv_filter" }, RunOnce());
        }

        [Fact]
        public void CleanKillerDataRemovesTheDataFolderAndSettings()
        {
            // The Logs subfolder checks that the removal is recursive.
            Touch(w.Data, "settings.xml");
            Touch(Path.Combine(w.Data, "Logs"), "service.log");
            Registry.CurrentUser.CreateSubKey(QUARALOR).Close();

            Run(RemoveDirectory_CA.CleanKillerData);

            Assert.False(Directory.Exists(w.Data));
            Assert.Null(Registry.CurrentUser.OpenSubKey(QUARALOR));
            // Nothing is scheduled when the folder could be deleted at once.
            Assert.Empty(RunOnce());
        }

        [Fact]
        public void CleanKillerDataSchedulesRmdirWhenAFolderRemains()
        {
            var locked = Touch(Path.Combine(w.Data, "Logs"), "service.log")[0];
            // chattr +i makes the file immutable, so deleting it and its folder fails. The finally
            // block clears the flag so that the Directory.Delete below and the fixture's Dispose
            // can remove it.
            using (var chattr = Process.Start("chattr", "+i " + locked))
                chattr.WaitForExit();
            try
            {
                RemoveDirectory.CleanKillerData(log);
            }
            finally
            {
                using (var chattr = Process.Start("chattr", "-i " + locked))
                    chattr.WaitForExit();
            }

            // When the folder remains, the expected fallback is a cmd.exe rmdir of the whole data
            // folder, with its path quoted.
            Assert.Equal(new[] { Path.Combine(w.Windir, "system32", "cmd.exe") + " /C rmdir /Q /S \"" + w.Data + "\"" }, RunOnce());
            // Removes what was left so later tests start without the data folder.
            Directory.Delete(w.Data, true);
        }

        [Fact]
        public void ParseHardwareSplitsRecordsAtBlankLines()
        {
            // Fields are "name : value" lines with varying spaces around the colon, and a blank
            // line ends a record; "Driver date and version" is expected split at the space into
            // DriverDate and DriverVersion.
            var records = PnPHardware.parseHardware(
                "Published name :   oem1.inf\nDriver package provider :   Killer\nClass :   Network Service\n" +
                "Driver date and version :   03/01/2016 1.1.0.2\nSigner name :   oem1.cat\n\nPublished name : oem2.inf\nClass : Net");

            Assert.Equal(2, records.Length);
            var first = records[0];
            Assert.Equal(new[] { "oem1.inf", "Killer", "Network Service", "03/01/2016", "1.1.0.2", "oem1.cat" },
                new[] { first.InfFile, first.DriverPackageProvider, first.DriverClass, first.DriverDate, first.DriverVersion, first.SignerName });
            // The second record has no provider line, and that field comes back as an empty string
            // rather than null.
            Assert.Equal(new[] { "oem2.inf", "", "Net" }, new[] { records[1].InfFile, records[1].DriverPackageProvider, records[1].DriverClass });
        }

        [Fact]
        public void TweakMatchesExactIdsAndSetsAfterRemoving()
        {
            // Key 0000 holds the id in lower case and 0001 the same id in mixed case; only 0000 is
            // expected to change, so the id comparison is expected to be case-sensitive.
            Key(ADAPTERS + @"\0000", "MatchingDeviceId", @"pci\ven_1969&dev_e091", "*TransmitBuffers", "256", "*FlowControl", "1");
            Key(ADAPTERS + @"\0001", "MatchingDeviceId", @"Pci\Ven_1969&Dev_E091", "*TransmitBuffers", "256");

            KillerLOMTweaker.ExecuteLOMPerformanceTweak(log);

            // The buffer and flow-control values are compared as strings and the flag as an int,
            // so the tweak must write them as strings and a DWORD respectively.
            Assert.Equal(new object[] { "1024", "1024", "0", 1 }, new[] { "*TransmitBuffers", "*ReceiveBuffers", "*FlowControl", "LOMPerformanceFlag" }.Select(n => Value(ADAPTERS + @"\0000", n)));
            Assert.Equal("256", Value(ADAPTERS + @"\0001", "*TransmitBuffers"));
            Assert.Null(Value(ADAPTERS + @"\0001", "LOMPerformanceFlag"));
        }

        [Fact]
        public void RunOnceCommandsOfPnPUtilAndNetCFG()
        {
            // The quote inside the name is expected to be dropped from the command, and passing
            // false gives the form without -f.
            new PnPUtil().DeleteDriver(log, "oem5\".inf", false);
            new NetCFG().DeleteServiceRunOnce(log, "tv_filter");

            var system32 = Path.Combine(w.Windir, "system32");
            Assert.Equal(new[] { Path.Combine(system32, "pnputil.exe") + "  -d \"oem5.inf\"", Path.Combine(system32, "netcfg.exe") + " -u tv_filter" }, RunOnce());
        }

        [Fact]
        public void ListingsLongerThanAPipeHoldsAreReadWhole()
        {
            // 30 entries of 4000 characters make each tool's listing about 120,000 characters
            // long, more than a pipe holds at once. All 30 lines carrying the description must
            // still be found in the text each call returns.
            var description = new string('d', 4000);
            for (int i = 0; i < 30; i++)
            {
                Key(NETSERVICES + @"\" + i.ToString("0000"), "ComponentId", "svc" + i, "DriverDesc", description);
                Inf("oem" + i + ".inf", description, "{4d36e974-e325-11ce-bfc1-08002be10318}", "03/01/2016,1.1.0.2");
            }

            Assert.Equal(30, new NetCFG { Timeout = 10000 }.ListServices(log).Split('\n').Count(l => l.Contains(description)));
            Assert.Equal(30, new PnPUtil { Timeout = 10000 }.ListDrivers(log).Split('\n').Count(l => l.Contains(description)));
        }

        [Fact]
        public void NetCFGDeleteServiceUninstallsTheComponentNow()
        {
            // Unlike DeleteServiceRunOnce, this call is expected to run the uninstall at once, so
            // the component's key is already gone when it returns.
            Key(NETSERVICES + @"\0001", "ComponentId", "tv_filter");

            Assert.True(new NetCFG().DeleteService(log, "tv_filter"));

            Assert.False(KeyExists(NETSERVICES + @"\0001"));
        }
    }
}
