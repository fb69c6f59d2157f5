#!/usr/bin/env bash
# Builds a sample for InstallHost in folder $1: Windows (system32 with driver files and the
# PnPutil.exe/netcfg.exe stand-ins, inf with oem*.inf packages), ProgramData\Talvavan, Temp, and
# the registry keys Windows would hold (Mono's registry). Needs the Release build of the solution.
set -euo pipefail
stubs=$(cd "$(dirname "$0")/.." && pwd)
dir=$(mkdir -p "${1:?usage: make-sample.sh <folder>}" && cd "$1" && pwd)
rm -rf "$dir/Windows" "$dir/ProgramData" "$dir/Temp"
mkdir -p "$dir/Windows/system32/drivers" "$dir/Windows/inf" "$dir/ProgramData/Talvavan/Logs" "$dir/Temp"
ln -s inf "$dir/Windows/Inf"
cp "$stubs/PnPutil/bin/Release/net48/PnPutil.exe" "$stubs/netcfg/bin/Release/net48/netcfg.exe" "$dir/Windows/system32/"
for f in Qcamain7x64.sys qca61x430.bin e22w8x64.sys e22w7x86.sys e24w8x64.sys e24w7x64.sys other.sys; do
    echo driver > "$dir/Windows/system32/drivers/$f"
done
echo settings > "$dir/ProgramData/Talvavan/settings.xml"
echo log > "$dir/ProgramData/Talvavan/Logs/service.log"

inf() { # file provider class classguid driverver [extra lines]
    printf '[Version]\r\nSignature="$WINDOWS NT$"\r\nClass=%s\r\nClassGuid=%s\r\nProvider=%s\r\nDriverVer=%s\r\nCatalogFile=%s.cat ; signed catalog\r\n%b' \
        "$3" "$4" "$2" "$5" "${1%.inf}" "${6:-}" > "$dir/Windows/inf/$1"
}
inf oem1.inf '%Vendor%' NetService '{4d36e974-e325-11ce-bfc1-08002be10318}' '03/01/2016,1.1.0.2' '\r\n[Strings]\r\nVendor="Killer"\r\n'
inf oem2.inf Talvavan Net '{4d36e972-e325-11ce-bfc1-08002be10318}' '06/01/2015,8.1.0.3'
inf oem3.inf Talvavan Net '{4d36e972-e325-11ce-bfc1-08002be10318}' '02/02/2016,9.0.0.12'
inf oem4.inf Contoso Net '{4d36e972-e325-11ce-bfc1-08002be10318}' '01/01/2017,9.0.0.1'

csharp <<'CS'
using Microsoft.Win32;
var lm = Registry.LocalMachine;
var cls = @"SYSTEM\CurrentControlSet\Control\Class\";
foreach (var k in new[] { cls + "{4d36e972-e325-11ce-bfc1-08002be10318}", cls + "{4d36e974-e325-11ce-bfc1-08002be10318}", @"SOFTWARE\Microsoft\Windows\CurrentVersion\RunOnce" })
    lm.DeleteSubKeyTree(k, false);
foreach (var s in new[] { "Qcamain", "Ke2200", "Ke2400" })
    lm.CreateSubKey(@"SYSTEM\CurrentControlSet\services\" + s).SetValue("ImagePath", @"system32\drivers\" + s + ".sys");
Action<string, string, string[]> key = (path, name, values) => {
    var k = lm.CreateSubKey(cls + path);
    if (name != null) k.SetValue("", name);
    for (int i = 0; i < values.Length; i += 2) k.SetValue(values[i], values[i + 1]);
};
key("{4d36e972-e325-11ce-bfc1-08002be10318}", "Network adapters", new[] { "Class", "Net" });
key(@"{4d36e972-e325-11ce-bfc1-08002be10318}\0000", null, new[] { "MatchingDeviceId", @"pci\ven_168c&dev_003e&subsys_15251a56&rev_20", "DriverDesc", "Wireless adapter" });
key(@"{4d36e972-e325-11ce-bfc1-08002be10318}\0001", null, new[] { "MatchingDeviceId", @"pci\ven_1969&dev_e091", "DriverDesc", "Ethernet adapter", "*TransmitBuffers", "256" });
key(@"{4d36e972-e325-11ce-bfc1-08002be10318}\0002", null, new[] { "MatchingDeviceId", @"pci\ven_8086&dev_1234", "DriverDesc", "Other adapter" });
key("{4d36e974-e325-11ce-bfc1-08002be10318}", "Network Service", new[] { "Class", "NetService" });
key(@"{4d36e974-e325-11ce-bfc1-08002be10318}\0000", null, new[] { "ComponentId", "ms_server", "DriverDesc", "File and Printer Sharing" });
key(@"{4d36e974-e325-11ce-bfc1-08002be10318}\0001", null, new[] { "ComponentId", "tv_filter", "DriverDesc", "Killer Bandwidth Filter" });
Registry.CurrentUser.CreateSubKey(@"Software\Talvavan\QUARALOR").SetValue("Sample", "1");
CS
echo "Sample made in $dir"
