/*
 * Bridges Glide image-load results to two optional .NET actions: a failed load runs one, a ready
 * resource runs the other, and each is posted to the Android main thread.
 */
using System;
using Android.OS;
using Bumptech.Glide.Load;
using Bumptech.Glide.Load.Engine;
using Bumptech.Glide.Request;
using Bumptech.Glide.Request.Target;
using Java.Lang;

namespace Renlaro.Eltaria.Mobile.Droid.Listeners
{
    public class GlideRequestListener : Java.Lang.Object, IRequestListener
    {
        private readonly Action _onFailedAction;
        private readonly Action _onSuccessAction;

        public GlideRequestListener(Action onFailedAction, Action onSuccessAction)
        {
            _onFailedAction = onFailedAction;
            _onSuccessAction = onSuccessAction;
        }

        /// <summary>
        /// Wraps the failure action in a Runnable posted on a new main-looper Handler, so it runs
        /// later on the UI thread, after this callback returns; returning false leaves Glide's own
        /// failure handling in place.
        /// </summary>
        public bool OnLoadFailed(GlideException p0, Java.Lang.Object p1, ITarget p2, bool p3)
        {
            if(_onFailedAction != null)
                new Handler(Looper.MainLooper).Post(new Runnable(_onFailedAction));

            return false;
        }

        /// <summary>
        /// Same pattern for success; returning false lets Glide still deliver the resource to its
        /// target.
        /// </summary>
        public bool OnResourceReady(Java.Lang.Object p0, Java.Lang.Object p1, ITarget p2, DataSource p3, bool p4)
        {
            if(_onSuccessAction != null)
                new Handler(Looper.MainLooper).Post(new Runnable(_onSuccessAction));

            return false;
        }
    }
}
