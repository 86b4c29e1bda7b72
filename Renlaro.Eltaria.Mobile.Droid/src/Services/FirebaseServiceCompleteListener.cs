/*
 * Turns a Google Play services task callback into a .NET TaskCompletionSource, so awaiting code
 * can observe the result. The listener is built around a source that the caller owns and awaits,
 * and it completes that source once, when OnComplete fires.
 */
using System;
using Android.App;
using Android.Gms.Tasks;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System.Threading.Tasks;
using Android.Content;

namespace Renlaro.Eltaria.Mobile.Droid.Services
{
    class FirebaseServiceCompleteListener : Java.Lang.Object, IOnCompleteListener
    {
        TaskCompletionSource<Java.Lang.Object> _taskCompletionSource;

        public FirebaseServiceCompleteListener(TaskCompletionSource<Java.Lang.Object> taskCompletionSource)
        {
            _taskCompletionSource = taskCompletionSource;
        }

        public void OnComplete(Android.Gms.Tasks.Task task)
        {
            // Each end state of the Play services task maps to its matching completion. Cancelled
            // becomes cancelled, successful passes on Result, and anything else is treated as
            // failed and forwards the task's Exception.
            if (task.IsCanceled)
            {
                _taskCompletionSource.SetCanceled();
            }
            else if (task.IsSuccessful)
            {
                _taskCompletionSource.SetResult(task.Result);
            }
            else
            {
                _taskCompletionSource.SetException(task.Exception);
            }
        }
    }
}
