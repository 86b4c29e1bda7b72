/*
 * Destroys and releases a WebView when the bound value becomes true, while false and null leave it
 * untouched.
 */
using Android.Webkit;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Medias
{
    /// <summary>
    /// https://www.mvvmcross.com/documentation/binding/customizing-android-target-binding
    /// </summary>
    public class DisposeOnTrueWebViewTargetBinding : MvxAndroidTargetBinding<Android.Webkit.WebView, bool?>
    {
        public DisposeOnTrueWebViewTargetBinding(Android.Webkit.WebView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Webkit.WebView target, bool? value)
        {
            if (target != null && value.HasValue && value.Value)
            {
                // Destroy tears down the Android WebView first and Dispose then releases the
                // managed wrapper, so the view cannot be used again after a true value.
                target.Destroy();
                target.Dispose();
                target = null;
            }
        }
    }
}
