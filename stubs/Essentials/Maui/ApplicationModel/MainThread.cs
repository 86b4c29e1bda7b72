// Stand-in for Microsoft.Maui.ApplicationModel's MainThread. With no UI thread here, work for the
// main thread runs at once on the caller's thread, and the main thread's context is the caller's
// current one, or a plain context that runs work on the thread pool.
namespace Microsoft.Maui.ApplicationModel
{
    public static class MainThread
    {
        public static Task<SynchronizationContext> GetMainThreadSynchronizationContextAsync()
        {
            return Task.FromResult(SynchronizationContext.Current ?? new SynchronizationContext());
        }

        /// <summary>
        /// The task ends with the action, faulted when the action throws.
        /// </summary>
        public static Task InvokeOnMainThreadAsync(Action action)
        {
            try
            {
                action();
                return Task.CompletedTask;
            }
            catch (Exception ex)
            {
                return Task.FromException(ex);
            }
        }

        /// <summary>
        /// The task ends when the function's task ends.
        /// </summary>
        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask)
        {
            return funcTask();
        }
    }
}
