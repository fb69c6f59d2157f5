// Stand-in for Windows' PnPutil.exe (it does not exist here): "-e" lists the third-party driver
// packages, one record per %WINDIR%\inf\oem*.inf, with the values of that INF's [Version] section;
// the class is shown by the description of its class key, as Windows shows it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Win32;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 1 || args[0] != "-e")
        {
            Console.Error.WriteLine("usage: PnPutil -e");
            return 1;
        }
        var inf = Path.Combine(Environment.GetEnvironmentVariable("WINDIR"), "inf");
        foreach (var file in Directory.GetFiles(inf, "oem*.inf").OrderBy(f => f, StringComparer.Ordinal))
        {
            var sections = ReadInf(file);
            Func<string, string> value = name => Resolve(sections, "Version", name);
            var dateAndVersion = value("DriverVer").Split(',');
            string classDescription;
            using (var classKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Class\" + value("ClassGuid")))
                classDescription = classKey?.GetValue("") as string;
            Console.WriteLine("Published name :            {0}", Path.GetFileName(file));
            Console.WriteLine("Driver package provider :   {0}", value("Provider"));
            Console.WriteLine("Class :                     {0}", classDescription ?? value("Class"));
            Console.WriteLine("Driver date and version :   {0} {1}", dateAndVersion[0].Trim(), dateAndVersion.Length > 1 ? dateAndVersion[1].Trim() : "");
            Console.WriteLine("Signer name :               {0}", value("CatalogFile"));
            Console.WriteLine();
        }
        return 0;
    }

    // The value of a key in a section, with %name% replaced from the [Strings] section.
    static string Resolve(Dictionary<string, Dictionary<string, string>> sections, string section, string key)
    {
        Dictionary<string, string> entries, strings;
        string value;
        if (!sections.TryGetValue(section, out entries) || !entries.TryGetValue(key, out value))
            return "";
        sections.TryGetValue("Strings", out strings);
        return Regex.Replace(value, "%([^%]+)%", m => strings != null && strings.TryGetValue(m.Groups[1].Value, out var s) ? s : m.Value);
    }

    // [section] headers and key = value lines; ';' starts a comment outside quotes; names ignore case.
    static Dictionary<string, Dictionary<string, string>> ReadInf(string file)
    {
        var sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        Dictionary<string, string> current = null;
        foreach (var line in File.ReadAllLines(file))
        {
            var header = Regex.Match(line, @"^\s*\[([^\]]+)\]");
            if (header.Success)
            {
                var name = header.Groups[1].Value.Trim();
                if (!sections.TryGetValue(name, out current))
                    sections[name] = current = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                continue;
            }
            var entry = Regex.Match(line, @"^\s*([^=;\s][^=;]*?)\s*=\s*((?:""[^""]*""|[^;])*)");
            if (current != null && entry.Success)
                current[entry.Groups[1].Value] = entry.Groups[2].Value.Trim().Replace("\"", "");
        }
        return sections;
    }
}
