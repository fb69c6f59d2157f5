/*
 * Contract for accepting an untyped initialization argument and a no-argument transition notice.
 */
namespace NetworkManager.Layout
{
    public interface IInitialize
    {
        void Initialize(object args);
        void OnTransitioned();
    }
}
