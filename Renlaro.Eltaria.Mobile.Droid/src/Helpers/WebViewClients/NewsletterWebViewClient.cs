/*
 * Handles a newsletter web view and intercepts every link instead of letting the view follow it. A
 * link classed as ViewPost is resolved in the background and published as a ViewPostMessage. A
 * link classed as OpenPage goes to the browser service, and any other link is dropped. After each
 * page finishes loading, a style is injected that forces a white background and padding.
 */
using System;
using Android.Webkit;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.ExternalActivation;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.WebViewClients
{
    public class NewsletterWebViewClient : WebViewClient
    {
        public override void OnLoadResource(WebView view, string url)
        {}

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            var url = request.Url.ToString();
            var activationType = ExternalActivationUtils.GetActivationType(url);

            if (activationType == ExternalActivationUtils.ActivationType.ViewPost)
            {
                // The post's infos may need the user's companies loaded first, so they are
                // awaited off the web view's call.
                _ = System.Threading.Tasks.Task.Run(async () => { var infos = await ExternalActivationUtils.GetViewPostInfos(url);

                // A null result publishes nothing.
                if (infos != null)
                {
                    EltariaMvxMessenger.Instance
                        .Publish(new ViewPostMessage(this, infos));
                }
                });
            }
            else if (activationType == ExternalActivationUtils.ActivationType.OpenPage)
            {
                // A failure to show the page is logged instead of escaping the web view callback.
                try
                {
                    XService.Instance.WebBrowser.ShowWebPage(url);
                }
                catch (Exception e)
                {
                    AppLogger.Instance.TrackException(e);
                }
            }

            // Returning true for every URL keeps the web view from loading it, so the newsletter
            // never navigates away from itself.
            return true;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            try
            {
                // The javascript: URL appends a style element to the head, and !important
                // overrides the page's own background and padding rules.
                view.LoadUrl("javascript:(function() {" +
                             "var parent = document.getElementsByTagName('head').item(0);" +
                             "var style = document.createElement('style');" +
                             "style.type = 'text/css';" +
                             "style.innerText = 'body { background-color: #ffffff !important; padding: 10px !important; }';" +
                             "parent.appendChild(style);" +
                             "})()");
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }

            base.OnPageFinished(view, url);
        }
    }
}
