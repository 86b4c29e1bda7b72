/*
 * Loads a player page in a web view and starts its first video automatically once the page has
 * finished loading.
 */
using Android.Runtime;
using Android.Webkit;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.WebView
{
    /// <summary>
    /// Register gives the class an explicit Java type name for Android interop.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.bindings.webview.PlayerUrlWebViewTargetBinding")]
    public class PlayerUrlWebViewTargetBinding : MvxAndroidTargetBinding<Android.Webkit.WebView, string>
    {
        public PlayerUrlWebViewTargetBinding(Android.Webkit.WebView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Webkit.WebView target, string value)
        {

            if (target is not null && value.IsNotNullOrWhiteSpace())
            {
                target.Settings.JavaScriptEnabled = true;
                target.Settings.LoadWithOverviewMode = true;
                target.Settings.UseWideViewPort = true;
                // Allows media to play without a user gesture, which the script injected after
                // loading depends on.
                target.Settings.MediaPlaybackRequiresUserGesture = false;

                target.SetWebViewClient(new AutoPlayWebViewClient());
                target.LoadUrl(value);
            }
        }

        private class AutoPlayWebViewClient : WebViewClient
        {
            public override void OnPageFinished(Android.Webkit.WebView view, string url)
            {
                // After each page finishes loading, this runs script that plays the first video
                // element. If the page has no video element, the script fails inside the page
                // only.
                view.LoadUrl("javascript:(function() { document.getElementsByTagName('video')[0].play(); })()");
            }
        }
    }
}
