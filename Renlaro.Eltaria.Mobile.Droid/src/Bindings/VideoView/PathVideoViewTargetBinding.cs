/*
 * Plays a video from a bound Android URI in a video view with media controls, and starts playback
 * as soon as the player is prepared.
 */
using System;
using Android.Media;
using Android.Net;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.VideoView
{
    public class PathVideoViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.VideoView, object>
    {
        public PathVideoViewTargetBinding(Android.Widget.VideoView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.VideoView target, object value)
        {

            if (target is not null && value is not null)
            {
                // Values that are not an Android Uri, such as a plain path string, are ignored.
                if (value is Android.Net.Uri path)
                {
                    // A new controller is created and anchored to the view each time a URI is
                    // bound.
                    var mediaController = new MediaController(target.Context);
                    mediaController.SetAnchorView(target);
                    target.SetMediaController(mediaController);
                    target.SetVideoURI(path);
                    target.SetOnPreparedListener(new PreparedListener());
                }
            }
        }

        private class PreparedListener : Java.Lang.Object, MediaPlayer.IOnPreparedListener
        {
            #region IOnPreparedListener implementation

            /// <summary>
            /// Starts playback as soon as preparation completes, so no tap on play is needed.
            /// </summary>
            public void OnPrepared(MediaPlayer mp)
            {
                mp.Start();
            }

            #endregion IOnPreparedListener implementation
        }
    }
}
