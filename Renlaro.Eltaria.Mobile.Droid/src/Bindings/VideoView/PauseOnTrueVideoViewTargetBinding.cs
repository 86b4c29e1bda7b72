/*
 * Drives video playback from a boolean value.
 */
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.VideoView
{
    public class PauseOnTrueVideoViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.VideoView, bool>
    {
        public PauseOnTrueVideoViewTargetBinding(Android.Widget.VideoView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.VideoView target, bool value)
        {

            if (target is not null)
            {
                // False pauses playback, and true starts or resumes it.
                if (!value)
                {
                    target.Pause();
                } else
                {
                    target.Start();
                }
            }
        }
    }
}
