/*
 * Commands for an app list: ResetList is explicitly 0, so Add is 1 and Remove is 2.
 */
namespace NetworkManager.ServerAPI.BWC
{
    public enum AppCmd
    {
        ResetList = 0,
        Add,
        Remove,
    }

}
