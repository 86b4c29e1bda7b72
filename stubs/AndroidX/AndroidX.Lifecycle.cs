// Stands in for AndroidX Lifecycle (AndroidX.Lifecycle): what owns a life cycle, and what is to run
// when its owner is destroyed.
namespace AndroidX.Lifecycle
{
    public class Lifecycle : Java.Lang.Object
    {
        readonly List<Action> _onDestroyed = new();

        /// <summary>What runs when the owner is destroyed (an observer of its ON_DESTROY).</summary>
        internal void OnDestroyed(Action action) => _onDestroyed.Add(action);

        internal void Destroy()
        {
            foreach (var action in _onDestroyed.ToList()) action();
            _onDestroyed.Clear();
        }
    }

    public interface ILifecycleOwner
    {
        Lifecycle Lifecycle { get; }
    }
}
