/*
 * Callbacks for the start, completion and change of a Transition, each given that Transition.
 */
namespace NetworkManager.Layout
{
    public interface ITransitionTarget
    {
        void OnStart(Transition transition);
        void OnCompleted(Transition transition);
        void OnChanged(Transition transition);
    }
}
