/*
 * Drives a WebView's lifecycle from a nullable bool. True resumes the view and its timers, false
 * pauses them, and null changes nothing.
 */
using Android.Webkit;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Medias
{
    /// <summary>
    /// https://www.mvvmcross.com/documentation/binding/customizing-android-target-binding
    /// </summary>
    public class PauseOnTrueWebViewTargetBinding : MvxAndroidTargetBinding<Android.Webkit.WebView, bool?>
    {
        public PauseOnTrueWebViewTargetBinding(Android.Webkit.WebView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Webkit.WebView target, bool? value)
        {
            if (target != null && value.HasValue)
            {
                if (value.Value)
                {
                    // ResumeTimers and PauseTimers act on the timers of every WebView in the app,
                    // not only this one, so a false value also stops timers in other WebViews.
                    target.ResumeTimers();
                    target.OnResume();
                }
                else
                {

                    target.OnPause();
                    target.PauseTimers();
                }
            }
        }
    }
}
