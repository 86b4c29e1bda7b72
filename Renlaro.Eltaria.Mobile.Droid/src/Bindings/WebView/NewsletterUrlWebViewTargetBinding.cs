/*
 * Loads a newsletter URL in a web view with JavaScript, wide-viewport scaling, mixed-content
 * settings and a newsletter-specific client.
 */
using Android.Webkit;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers.WebViewClients;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.WebView
{
    public class NewsletterUrlWebViewTargetBinding : UrlWebViewTargetBinding
    {
        public NewsletterUrlWebViewTargetBinding(Android.Webkit.WebView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Webkit.WebView target, string value)
        {
            // This override skips the base class's null and blank checks, so the value goes
            // straight to LoadUrl.
            target.Settings.JavaScriptEnabled = true;
            target.Settings.LoadWithOverviewMode = true;
            target.Settings.UseWideViewPort = true;

            target.ConfigureMixedContentSettings();

            target.SetWebViewClient(new NewsletterWebViewClient());

            target.LoadUrl(value);
        }
    }
}
