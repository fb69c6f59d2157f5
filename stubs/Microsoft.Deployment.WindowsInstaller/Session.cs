// Stand-in for the Windows Installer session handed to a custom action (the real library comes
// with the WiX toolset, not from a package registry): properties live in the dictionary the host
// gives, Log writes to the console.
using System;
using System.Collections.Generic;

namespace Microsoft.Deployment.WindowsInstaller
{
    public class Session
    {
        private readonly IDictionary<string, string> properties;

        public Session(IDictionary<string, string> properties)
        {
            this.properties = properties;
        }

        public string this[string property]
        {
            get { return properties.TryGetValue(property, out var value) ? value : ""; }
            set { properties[property] = value; }
        }

        public void Log(string msg)
        {
            Console.WriteLine(msg);
        }
    }
}
