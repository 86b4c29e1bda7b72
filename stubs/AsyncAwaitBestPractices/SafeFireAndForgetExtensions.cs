// Stand-in for AsyncAwaitBestPractices' SafeFireAndForget: starts a task without awaiting it and
// hands any exception it ends with to onException instead of losing it.
namespace AsyncAwaitBestPractices
{
    public static class SafeFireAndForgetExtensions
    {
        public static async void SafeFireAndForget(this Task task, Action<Exception> onException = null, bool continueOnCapturedContext = false)
        {
            try
            {
                await task.ConfigureAwait(continueOnCapturedContext);
            }
            catch (Exception ex)
            {
                onException?.Invoke(ex);
            }
        }
    }
}
