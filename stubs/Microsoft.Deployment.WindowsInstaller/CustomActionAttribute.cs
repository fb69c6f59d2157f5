// Stand-in for the Windows Installer attribute that marks a custom action entry point.
using System;

namespace Microsoft.Deployment.WindowsInstaller
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CustomActionAttribute : Attribute
    {
    }
}
