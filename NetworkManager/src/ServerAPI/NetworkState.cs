/*
 * Connection states with explicit values: Ok is 0, Disconnected is 1 and NoInternet is 2.
 */
namespace NetworkManager.ServerAPI
{
    public enum NetworkState
    {
        Ok = 0,
        Disconnected = 1,
        NoInternet = 2,
    };
}
