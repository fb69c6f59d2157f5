/*
 * Device event kinds numbered 0 to 3, with Max at 4, their count.
 */
namespace NetworkManager.ServerAPI
{
    public enum DeviceEventType
    {
        AcquiredDevice = 0,
        LostDevice = 1,
        PriorityChange = 2,
        IPAddresssChange = 3,
        Max = 4,
    }
}
