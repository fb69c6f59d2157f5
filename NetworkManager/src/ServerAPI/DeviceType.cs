/*
 * Device kinds: Invalid is -1, then Wired is 0, Wireless is 1 and Max is 2.
 */
namespace NetworkManager.ServerAPI
{
    public enum DeviceType
    {
        Invalid = -1,
        Wired,
        Wireless,
        Max
    }
}
