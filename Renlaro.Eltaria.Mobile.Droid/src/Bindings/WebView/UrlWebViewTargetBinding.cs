/*
 * Loads a bound URL in a web view with JavaScript enabled and the page scaled to fit the view's
 * width.
 */
using Android.Webkit;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.WebView
{
    public class UrlWebViewTargetBinding : MvxAndroidTargetBinding<Android.Webkit.WebView, string>
    {
        public UrlWebViewTargetBinding(Android.Webkit.WebView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Webkit.WebView target, string value)
        {

            // Null views and blank URLs are skipped, so the current page stays.
            if (target is not null && value.IsNotNullOrWhiteSpace())
            {
                target.Settings.JavaScriptEnabled = true;
                target.Settings.LoadWithOverviewMode = true;
                target.Settings.UseWideViewPort = true;

                // A plain WebViewClient keeps link navigation inside this web view instead of
                // handing it to another app.
                target.SetWebViewClient(new Android.Webkit.WebViewClient());

                target.LoadUrl(value);
            }
        }
    }
}
