// Stands in for MvvmCross's Android side: runs work on the main (UI) thread. On it, or when no host
// gives the main looper a thread of its own, the work runs at once; otherwise it is posted to the
// main looper and the task completes when it has run.
using System;
using System.Threading.Tasks;
using Android.OS;
using MvvmCross.Base;

namespace MvvmCross.Platforms.Android.Views
{
    public class MvxAndroidMainThreadDispatcher : IMvxMainThreadAsyncDispatcher
    {
        public bool IsOnMainThread => Looper.MainContext == null || Looper.MyLooper() == Looper.MainLooper;

        public Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true)
            => ExecuteOnMainThreadAsync(() =>
            {
                action();
                return Task.CompletedTask;
            }, maskExceptions);

        public async Task ExecuteOnMainThreadAsync(Func<Task> action, bool maskExceptions = true)
        {
            try
            {
                if (IsOnMainThread)
                {
                    await action();
                    return;
                }
                var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                new Handler(Looper.MainLooper).Post(async () =>
                {
                    try
                    {
                        await action();
                        done.SetResult(true);
                    }
                    catch (Exception e)
                    {
                        done.SetException(e);
                    }
                });
                await done.Task;
            }
            catch (Exception e) when (maskExceptions)
            {
                System.Diagnostics.Trace.TraceError("Exception masked on the main thread: {0}", e);
            }
        }
    }
}
