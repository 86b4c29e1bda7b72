using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Java.Interop;
using Java.Lang;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Medias.VideoPlayer;
using Eltaria.DataObject.MediaPlayers;
using Eltaria.Mobile.Core.ViewModels.Medias;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.VideoEnabledWebView
{
    /// <summary>
    /// WebView that forwards fullscreen queries to its VideoEnabledWebChromeClient and exposes a
    /// script object for video-end notices.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.views.controls.videoenabledwebview.VideoEnabledWebView")]
    public class VideoEnabledWebView : WebView
    {
        private bool _addedJavascriptInterface;
        private VideoEnabledWebChromeClient _videoEnabledWebChromeClient;

        protected VideoEnabledWebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public VideoEnabledWebView(Context context) : this(context, null)
        {
        }

        public VideoEnabledWebView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public VideoEnabledWebView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs,
            defStyleAttr, 0)
        {
        }

        public VideoEnabledWebView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(
            context, attrs, defStyleAttr, defStyleRes)
        {
            _addedJavascriptInterface = false;
            // JavaScript must stay enabled for the injected fullscreen scripts. With no
            // user-gesture requirement, their play() calls can start playback.
            FocusableInTouchMode = true;
            Focusable = true;
            Settings.DomStorageEnabled = true;
            Settings.JavaScriptEnabled = true;
            Settings.MediaPlaybackRequiresUserGesture = false;
            Settings.SetPluginState(WebSettings.PluginState.On);
        }

        /// <summary>
        /// Sets the chrome client that moves the video into videoLayout when it goes full screen,
        /// hiding the layout this web view sits in, shows loadingView while the video loads, and
        /// tells callback of each switch.
        /// </summary>
        public void InitVideoWebView(ViewGroup videoLayout, View loadingView, VideoEnabledWebChromeClient.IToggledFullscreenCallback callback)
        {
            var chromeClient = new VideoEnabledWebChromeClient(Parent as ViewGroup, videoLayout, loadingView);
            chromeClient.SetOnToggledFullscreen(callback);
            SetWebChromeClient(chromeClient);
        }

        /// <summary>
        /// Prepares the player page of a video: the web view client that starts the player with the
        /// video's parameters, a size following the player's format (a portrait player is 16:9
        /// upright, the others 16:9 across the screen width), and the page's script object, which
        /// resizes the player and reports when the video post is ready and when it has been read.
        /// </summary>
        public void SetDataVideo(EltariaMediaVideoViewModel video, ViewGroup nonVideoLayout, EventHandler videoReadDone, EventHandler videoReady, EmbedMediaPlayerFormatSdo format)
        {
            if (video == null)
                return;

            SetWebViewClient(new VideoPlayerWebViewClient(video.Provider, video.VideoInfos?.VideoPlayerParams?.Select(p => p.Item2).ToList() ?? new List<string>()));

            var width = Context.Resources.DisplayMetrics.WidthPixels;
            var height = format == EmbedMediaPlayerFormatSdo.Portrait ? width * 16 / 9 : width * 9 / 16;
            LayoutParameters = new ViewGroup.LayoutParams(width, height);

            AddJavascriptInterface(new VideoDataJavascriptInterface(this, nonVideoLayout, videoReadDone, videoReady), "androidPublicInterface");
        }

        /// <summary>
        /// Stops the page and drops what it loaded and the script objects it was given, before the
        /// web view is sent to a blank page and disposed.
        /// </summary>
        public void ClearAll()
        {
            StopLoading();
            ClearHistory();
            ClearCache(true);
            RemoveJavascriptInterface("androidPublicInterface");
            RemoveJavascriptInterface("_VideoEnabledWebView");
            _addedJavascriptInterface = false;
        }

        public class VideoDataJavascriptInterface : Java.Lang.Object
        {
            private readonly WebView _webView;
            private readonly ViewGroup _nonVideoLayout;
            private readonly EventHandler _videoReadDone;
            private readonly EventHandler _videoReady;

            public VideoDataJavascriptInterface(WebView webView, ViewGroup nonVideoLayout, EventHandler videoReadDone, EventHandler videoReady)
            {
                _webView = webView;
                _nonVideoLayout = nonVideoLayout;
                _videoReadDone = videoReadDone;
                _videoReady = videoReady;
            }

            [Export]
            [JavascriptInterface]
            public void VideoPostReady()
            {
                // Called from the page's script, off the UI thread.
                new Handler(Looper.MainLooper).Post(new Runnable(() => _videoReady?.Invoke(_webView, EventArgs.Empty)));
            }

            [Export]
            [JavascriptInterface]
            public void VideoReadDone()
            {
                new Handler(Looper.MainLooper).Post(new Runnable(() => _videoReadDone?.Invoke(_webView, EventArgs.Empty)));
            }

            /// <summary>
            /// The page's height is in CSS pixels: the player and the layout around it take the
            /// screen width and that height in device pixels.
            /// </summary>
            [Export]
            [JavascriptInterface]
            public void Resize(float height)
            {
                new Handler(Looper.MainLooper).Post(new Runnable(() =>
                {
                    var metrics = _webView.Context.Resources.DisplayMetrics;
                    _webView.LayoutParameters = new ViewGroup.LayoutParams(metrics.WidthPixels, (int)(height * metrics.Density));
                    if (_nonVideoLayout != null)
                        _nonVideoLayout.LayoutParameters = new ViewGroup.LayoutParams(metrics.WidthPixels, (int)(height * metrics.Density));
                }));
            }
        }

        /// <summary>
        /// Reporting true lets the input method treat this view as a text editor.
        /// </summary>
        public override bool OnCheckIsTextEditor()
        {
            return true;
        }

        public bool IsVideoFullscreen()
        {
            return _videoEnabledWebChromeClient != null && _videoEnabledWebChromeClient.IsVideoFullscreen();
        }

        public void ToggleFullscreen()
        {
            if (_videoEnabledWebChromeClient != null) _videoEnabledWebChromeClient.ToggleFullscreen();
        }

        /// <summary>
        /// A client of any other type is still set, but the previously stored
        /// VideoEnabledWebChromeClient is kept for fullscreen queries.
        /// </summary>
        public override void SetWebChromeClient(WebChromeClient client)
        {
            this.ConfigureMixedContentSettings();
            if (client is VideoEnabledWebChromeClient webChromeClient) _videoEnabledWebChromeClient = webChromeClient;

            base.SetWebChromeClient(client);
        }

        public override void LoadData(string data, string mimeType, string encoding)
        {
            AddJavascriptInterface();
            base.LoadData(data, mimeType, encoding);
        }

        public override void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding,
            string historyUrl)
        {
            AddJavascriptInterface();
            base.LoadDataWithBaseURL(baseUrl, data, mimeType, encoding, historyUrl);
        }

        public override void LoadUrl(string url)
        {
            AddJavascriptInterface();
            base.LoadUrl(url);
        }

        public override void LoadUrl(string url, IDictionary<string, string> additionalHttpHeaders)
        {
            AddJavascriptInterface();
            base.LoadUrl(url, additionalHttpHeaders);
        }

        /// <summary>
        /// The script object is registered once, before the first load, because injected objects
        /// appear only after a page (re)load. It captures the chrome client current at that moment,
        /// so SetWebChromeClient must come first or video-end notices do nothing.
        /// </summary>
        private void AddJavascriptInterface()
        {
            if (!_addedJavascriptInterface)
            {
                AddJavascriptInterface(new JavascriptInterface(_videoEnabledWebChromeClient), "_VideoEnabledWebView");
                _addedJavascriptInterface = true;
            }
        }

        public class JavascriptInterface : Java.Lang.Object
        {
            private readonly VideoEnabledWebChromeClient _videoEnabledWebChromeClient;

            public JavascriptInterface(VideoEnabledWebChromeClient videoEnabledWebChromeClient)
            {
                _videoEnabledWebChromeClient = videoEnabledWebChromeClient;
            }

            [Export]
            [JavascriptInterface]
            public void NotifyVideoEnd()
            {
                // This code is not executed in the UI thread, so we must force that to happen
                new Handler(Looper.MainLooper).Post(new Runnable(() =>
                {
                    // The client may be null if the interface was added before one was set.
                    _videoEnabledWebChromeClient?.OnHideCustomView();
                }));
            }
        }
    }
}
