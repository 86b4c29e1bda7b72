using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Webkit;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    [Register( "renlaro.eltaria.mobile.droid.views.controls.MvxWebView")]
    sealed class MvxWebView : WebView
    {
        private string _url;

        public MvxWebView(Context context, IAttributeSet attrs):base(context, attrs)
        {
            // Overview mode together with a wide viewport makes pages lay out at their own width
            // and then zoom out to fit the view.
            Settings.JavaScriptEnabled = true;
            Settings.LoadWithOverviewMode = true;
            Settings.UseWideViewPort = true;

            // this force the hyperlinks to load in the WebView instead of the browser
            // note that local links will always load in the  WebView even without this.
            SetWebViewClient(new WebViewClient());
        }

        public string Url
        {
            get { return _url; }
            set
            {
                _url = value;
                // Every assignment reloads, even when the same URL is set again.
                LoadUrl(_url);
            }
        }

    }
}
