using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Eltaria.Mobile.Common.Helpers;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.WebViewClients
{
    /// <summary>
    /// The web view client of the app's web pages: it keeps the values the page is started with
    /// and shows the progress bar while a page loads.
    /// </summary>
    public class BaseWebViewClient : WebViewClient
    {
        protected readonly List<Tuple<WebViewHelper.ObjectType, string>> WebViewParams;
        protected readonly ProgressBar Progress;

        public BaseWebViewClient(List<Tuple<WebViewHelper.ObjectType, string>> webViewParams, ProgressBar progress)
        {
            WebViewParams = webViewParams;
            Progress = progress;
        }

        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            base.OnPageStarted(view, url, favicon);
            if (Progress != null)
                Progress.Visibility = ViewStates.Visible;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            if (Progress != null)
                Progress.Visibility = ViewStates.Gone;
        }
    }
}
