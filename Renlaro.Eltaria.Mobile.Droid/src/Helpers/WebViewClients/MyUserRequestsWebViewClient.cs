/*
 * A web view client that lets the web view load only the start address it was given and sends
 * every other navigation to the app's web browser service.
 */
using System;
using System.Collections.Generic;
using Android.Webkit;
using Android.Widget;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Core.CrossPlugins;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.WebViewClients
{
    /// <summary>
    /// The requests list stays on its start page: any other address opens in the browser.
    /// </summary>
    public class MyUserRequestsWebViewClient : BaseWebViewClient
    {
        private readonly string _url;

        public MyUserRequestsWebViewClient(string url, List<Tuple<WebViewHelper.ObjectType, string>> webViewParams, ProgressBar progress)
            : base(webViewParams, progress)
        {
            _url = url;
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            var url = request.Url.ToString();
            // This is an exact string match, so the same page with a different query or a trailing
            // slash counts as another address.
            if (url == _url)
            {
                // Returning false lets the web view load the start address itself; returning true
                // below stops it, because the browser service shows the page instead.
                return false;
            }

            XService.Instance.WebBrowser.ShowWebPage(url);
            return true;
        }
    }
}
