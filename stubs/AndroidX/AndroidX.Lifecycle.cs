// Stands in for AndroidX Lifecycle (AndroidX.Lifecycle): what owns a life cycle.
namespace AndroidX.Lifecycle
{
    public class Lifecycle : Java.Lang.Object { }

    public interface ILifecycleOwner
    {
        Lifecycle Lifecycle { get; }
    }
}
