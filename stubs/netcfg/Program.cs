// Stand-in for Windows' netcfg.exe (it does not exist here), over the network service class key
// of the registry: "-s n" lists each component's id and description, "-u <id>" uninstalls the
// component with that id.
using System;
using Microsoft.Win32;

static class Program
{
    const string NETSERVICE_CLASS_KEY = @"SYSTEM\CurrentControlSet\Control\Class\{4d36e974-e325-11ce-bfc1-08002be10318}";

    static int Main(string[] args)
    {
        bool list = args.Length == 2 && args[0] == "-s" && args[1] == "n";
        if (!list && !(args.Length == 2 && args[0] == "-u"))
        {
            Console.Error.WriteLine("usage: netcfg -s n | netcfg -u <component id>");
            return 1;
        }
        using (var root = Registry.LocalMachine.OpenSubKey(NETSERVICE_CLASS_KEY, true))
        {
            foreach (var name in root?.GetSubKeyNames() ?? new string[0])
            {
                string id, description;
                using (var component = root.OpenSubKey(name))
                {
                    id = component.GetValue("ComponentId") as string;
                    description = component.GetValue("DriverDesc") as string;
                }
                if (list)
                    Console.WriteLine("{0,-20} {1}", id, description);
                else if (string.Equals(id, args[1], StringComparison.OrdinalIgnoreCase))
                {
                    root.DeleteSubKeyTree(name);
                    Console.WriteLine("{0} was uninstalled.", id);
                    return 0;
                }
            }
        }
        if (list)
            return 0;
        Console.WriteLine("{0} is not installed.", args[1]);
        return 1;
    }
}
