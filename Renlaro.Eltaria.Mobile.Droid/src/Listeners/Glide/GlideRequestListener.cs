/*
 * Each Glide callback passes its own optional action to Run, which posts it and then the
 * completion action to the main looper as one runnable. Both callbacks return false, so Glide
 * still hands the result or the error to the target as usual.
 */
using System;
using Android.OS;
using Bumptech.Glide.Load;
using Bumptech.Glide.Load.Engine;
using Bumptech.Glide.Request;
using Bumptech.Glide.Request.Target;
using Java.Lang;

namespace Renlaro.Eltaria.Mobile.Droid.Listeners.Glide
{
    /// <summary>
    /// Glide listener whose callbacks are all optional: one on failure, one when the resource is
    /// ready, and one after either, each run on the main thread.
    /// </summary>
    public class GlideRequestListener : Java.Lang.Object, IRequestListener
    {
        private readonly Action _onLoadFailed;
        private readonly Action _onResourceReady;
        private readonly Action _onLoadCompleted;

        public GlideRequestListener(Action onLoadFailed = null, Action onResourceReady = null, Action onLoadCompleted = null)
        {
            _onLoadFailed = onLoadFailed;
            _onResourceReady = onResourceReady;
            _onLoadCompleted = onLoadCompleted;
        }

        public bool OnLoadFailed(GlideException p0, Java.Lang.Object p1, ITarget p2, bool p3)
        {
            Run(_onLoadFailed);
            return false;
        }

        public bool OnResourceReady(Java.Lang.Object p0, Java.Lang.Object p1, ITarget p2, DataSource p3, bool p4)
        {
            Run(_onResourceReady);
            return false;
        }

        /// <summary>
        /// The completion action runs right after the outcome's action in the same posted runnable,
        /// so it sees any state that action changed. When the outcome's action is null it is
        /// skipped, but the completion action still runs.
        /// </summary>
        private void Run(Action action)
        {
            new Handler(Looper.MainLooper).Post(new Runnable(() =>
            {
                action?.Invoke();
                _onLoadCompleted?.Invoke();
            }));
        }
    }
}
