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
    /// Glide listener that runs, on the main thread, the failure callback or the success callback
    /// with the loaded resource (a bitmap or a drawable).
    /// </summary>
    public class GlideRequestListenerObject : Java.Lang.Object, IRequestListener
    {
        private readonly Action _onFailedAction;
        private readonly Action<object> _onSuccessAction;

        public GlideRequestListenerObject(Action onFailedAction, Action<object> onSuccessAction)
        {
            _onFailedAction = onFailedAction;
            _onSuccessAction = onSuccessAction;
        }

        public bool OnLoadFailed(GlideException p0, Java.Lang.Object p1, ITarget p2, bool p3)
        {
            if (_onFailedAction != null)
                new Handler(Looper.MainLooper).Post(new Runnable(_onFailedAction));

            // False lets Glide go on, so the target still shows the error or the resource.
            return false;
        }

        public bool OnResourceReady(Java.Lang.Object p0, Java.Lang.Object p1, ITarget p2, DataSource p3, bool p4)
        {
            if (_onSuccessAction != null)
                new Handler(Looper.MainLooper).Post(new Runnable(() => _onSuccessAction(p0)));

            return false;
        }
    }
}
