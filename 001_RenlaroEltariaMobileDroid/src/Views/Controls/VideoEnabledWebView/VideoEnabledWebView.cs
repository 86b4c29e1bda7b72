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
