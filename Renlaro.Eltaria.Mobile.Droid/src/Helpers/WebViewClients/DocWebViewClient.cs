using System;
using System.Collections.Generic;
using Android.Webkit;
using Android.Widget;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Core.CrossPlugins;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.WebViewClients
{
    /// <summary>
    /// The document viewer's client: the viewer's own local pages load in the view, any other
    /// address (a link in the document) opens in the browser, and when the viewer page itself
    /// fails the document's download address opens in the browser instead.
    /// </summary>
    public class DocWebViewClient : BaseWebViewClient
    {
        private readonly string _downloadUrl;

        public DocWebViewClient(string downloadUrl, List<Tuple<WebViewHelper.ObjectType, string>> webViewParams, ProgressBar progress)
            : base(webViewParams, progress)
        {
            _downloadUrl = downloadUrl;
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            var url = request.Url.ToString();
            if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            XService.Instance.WebBrowser.ShowWebPage(url);
            return true;
        }

        public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            base.OnReceivedError(view, request, error);

            if (request.IsForMainFrame && !string.IsNullOrEmpty(_downloadUrl))
            {
                if (Progress != null)
                    Progress.Visibility = Android.Views.ViewStates.Gone;

                XService.Instance.WebBrowser.ShowWebPage(_downloadUrl);
            }
        }
    }
}
