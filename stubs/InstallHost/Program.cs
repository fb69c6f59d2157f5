// Example host for the custom actions of Talvavan.InstallUtilities, doing Windows Installer's part
// and no more: WINDIR names the given Windows folder, the RunOnce key exists as on Windows, and the
// [CustomAction] named on the command line gets a Session; the log, the properties set and the
// result are printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using Talvavan.InstallUtilities;

static class Program
{
    static int Main(string[] args)
    {
        var actions = typeof(RunOnceEntry).Assembly.GetTypes()
            .SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static))
            .Where(m => m.IsDefined(typeof(CustomActionAttribute)))
            .ToDictionary(m => m.Name);
        MethodInfo action;
        if (args.Length != 2 || !actions.TryGetValue(args[1], out action))
        {
            Console.Error.WriteLine("usage: InstallHost <Windows folder> <custom action>");
            Console.Error.WriteLine("custom actions: {0}", string.Join(", ", actions.Keys));
            return 1;
        }
        Environment.SetEnvironmentVariable("WINDIR", Path.GetFullPath(args[0]));
        Registry.LocalMachine.CreateSubKey(RunOnceEntry.RUNONCE_KEY).Close();

        var properties = new Dictionary<string, string>();
        var result = action.Invoke(null, new object[] { new Session(properties) });
        foreach (var property in properties)
            Console.WriteLine("Property {0} = \"{1}\"", property.Key, property.Value);
        Console.WriteLine("Result: {0}", result);
        return 0;
    }
}
