/*
 * Handler signature that takes one DeviceStatArgs and returns nothing.
 */
namespace NetworkManager.ServerAPI
{
    public delegate void DeviceStatHandler(DeviceStatArgs _args);
}
