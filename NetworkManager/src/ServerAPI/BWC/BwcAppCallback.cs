/*
 * Delegate signature for handlers that take one App and return nothing.
 */
namespace NetworkManager.ServerAPI.BWC
{
    public delegate void BwcAppCallback(App _kApp);
}
