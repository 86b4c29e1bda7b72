// Stand-in for Xamarin.Essentials' MainThread. With no UI thread here, the main thread's context
// is the caller's current one, or a plain context that runs work on the thread pool.
namespace Xamarin.Essentials
{
    public static class MainThread
    {
        public static Task<SynchronizationContext> GetMainThreadSynchronizationContextAsync()
        {
            return Task.FromResult(SynchronizationContext.Current ?? new SynchronizationContext());
        }
    }
}
