// Stand-in for the Windows Installer result a custom action returns.
namespace Microsoft.Deployment.WindowsInstaller
{
    public enum ActionResult
    {
        Success
    }
}
