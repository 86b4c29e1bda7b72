/*
 * Drives embedded video pages inside a WebView. The client blocks in-page navigation. After a page
 * finishes, it injects a stylesheet for the Google Drive provider. For pages under the app's web
 * root, it also removes the body margin and passes the stored player parameters along with the
 * name loadSocApp. The JavaScript interface lets the page report its content height, so the web
 * view and its companion layout are resized on the main thread.
 */
using System;
using System.Collections.Generic;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Java.Interop;
using Eltaria.Mobile.Common.Configuration;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.DataObject;
using Eltaria.DataObject.MediaPlayers;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Medias.VideoPlayer
{
    public class VideoPlayerWebViewClient: WebViewClient
    {
        private readonly List<string> _videoPlayerParams;
        private EmbedMediaPlayerProviderSdo? _provider;

        public VideoPlayerWebViewClient(EmbedMediaPlayerProviderSdo? provider, List<string> videoPlayerParams)
        {
            _provider = provider;
            _videoPlayerParams = videoPlayerParams;

        }

        /// <summary>
        /// Returning true with no handling stops the WebView from following links itself; calls to
        /// LoadUrl from code are not affected.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            return true;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            if (_provider.HasValue && _provider.Value == EmbedMediaPlayerProviderSdo.GoogleDrive)
            {
                // The current tick count is appended as the ver query value, so each injection
                // requests a different stylesheet URL.
                view.LoadUrl("javascript:(function() {var head = document.getElementsByTagName('head').item(0);var cssLink = document.createElement('link');cssLink.type = 'text/css';cssLink.rel = 'stylesheet';cssLink.charset = 'UTF-8';cssLink.href = 'https://cdn.mediaassets.example/blob/css/mobile/droid-embedded-player.css?ver=" + DateTime.Now.Ticks.ToString() + "';head.appendChild(cssLink);})()");
            }

            base.OnPageFinished(view, url);

            // This is a substring match, so any URL that contains the configured web root
            // qualifies.
            if (url.Contains(GlobalConfiguration.WebRootUrl))
            {
                view.EvaluateJavascript("document.body.style.margin = \"0px\";", null);
                view.EvaluateJavascript("loadSocApp", _videoPlayerParams.ToArray(), null);
            }
        }
    }
    
    public class VideoPlayerJavascriptInterface : Java.Lang.Object
    {
        private readonly RelativeLayout _nonvideoLayout;
        private readonly WebView _webView;
        private EmbedMediaPlayerProviderSdo? _provider;

        public VideoPlayerJavascriptInterface(WebView webView, RelativeLayout nonvideoLayout, EmbedMediaPlayerProviderSdo? provider)
        {
            _webView = webView;
            _nonvideoLayout = nonvideoLayout;
            _provider = provider;
        }

        [JavascriptInterface, Export]
        public void VideoPostReady()
        {
            AndroidService.Instance.MainThreadDispatcher.ExecuteOnMainThreadAsync(() =>
            {
            });
        }

        [JavascriptInterface, Export]
        public void Resize(float height)
        {
            AndroidService.Instance.MainThreadDispatcher.ExecuteOnMainThreadAsync(() =>
            {
                var displayMetrics = AndroidService.Instance.DisplayMetrics;
                // The height is in density-independent units; for example, 200 at density 2.5
                // gives 500 pixels tall, at the full screen width.
                _webView.LayoutParameters = new RelativeLayout.LayoutParams(displayMetrics.WidthPixels, (int)(height * displayMetrics.Density));
                _nonvideoLayout.LayoutParameters = new RelativeLayout.LayoutParams(displayMetrics.WidthPixels, (int)(height * displayMetrics.Density));
            });
        }
    }
}
