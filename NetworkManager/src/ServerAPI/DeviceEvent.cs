/*
 * Handler signature that takes a device identifier as a long and an untyped payload.
 */
namespace NetworkManager.ServerAPI
{
    public delegate void DeviceEventHandler(long _uDeviceId, object _kData);
}
