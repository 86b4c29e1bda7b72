/*
 * A WebChromeClient that moves a page's full-screen video view into a separate video layout and
 * back. OnShowCustomView hides the page's layout, puts the given frame into the video layout and
 * hooks end-of-video signals. OnHideCustomView reverses this and resets state; it is reached from
 * the back key, a finished or failed native VideoView, or the page's ended script through the web
 * view's bridge. The full-screen flag, the container and the platform callback are shared between
 * the two. The toggle callback hears of each switch.
 */
using System;
using Android.Content.PM;
using Android.Media;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Layout;
using Java.Lang;
using Exception = System.Exception;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.VideoEnabledWebView
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.videoenabledwebview.VideoEnabledWebChromeClient")]
    public class VideoEnabledWebChromeClient : WebChromeClient, MediaPlayer.IOnPreparedListener,
        MediaPlayer.IOnCompletionListener, MediaPlayer.IOnErrorListener
    {
        private readonly ViewGroup _activityNonVideoView;
        private readonly ViewGroup _activityVideoView;
        private readonly LiveCommentsFadingDragLayout _fadingLayout;
        private readonly View _loadingView;
        private readonly VideoEnabledWebView _webView;
        /// <summary>
        /// Gates OnHideCustomView and OnBackPressed; the container and the platform callback are
        /// held only while it is true.
        /// </summary>
        private bool _isVideoFullscreen;
        private IToggledFullscreenCallback _toggledFullscreenCallback;
        private ICustomViewCallback _videoViewCallback;
        private FrameLayout _videoViewContainer;

        public VideoEnabledWebChromeClient()
        {
        }

        public VideoEnabledWebChromeClient(ViewGroup activityNonVideoView, ViewGroup activityVideoView)
        {
            _activityNonVideoView = activityNonVideoView;
            _activityVideoView = activityVideoView;
            _loadingView = null;
            _webView = null;
            _isVideoFullscreen = false;
        }

        public VideoEnabledWebChromeClient(ViewGroup activityNonVideoView, ViewGroup activityVideoView, View loadingView)
        {
            _activityNonVideoView = activityNonVideoView;
            _activityVideoView = activityVideoView;
            _loadingView = loadingView;
            _webView = null;
            _isVideoFullscreen = false;
        }

        /// <summary>
        /// Only this constructor sets the web view and the fading layout. With the others, both
        /// stay null, and the steps that check them are skipped.
        /// </summary>
        public VideoEnabledWebChromeClient(ViewGroup activityNonVideoView, ViewGroup activityVideoView, View loadingView,
            VideoEnabledWebView webView, LiveCommentsFadingDragLayout fadingLayout)
        {
            _activityNonVideoView = activityNonVideoView;
            _activityVideoView = activityVideoView;
            _loadingView = loadingView;
            _webView = webView;
            _isVideoFullscreen = false;
            _fadingLayout = fadingLayout;
        }

        public override View VideoLoadingProgressView
        {
            get
            {
                // Each request shows the loading view again; OnPrepared hides it once a native
                // VideoView is ready.
                if (_loadingView != null)
                {
                    _loadingView.Visibility = ViewStates.Visible;
                    return _loadingView;
                }

                return base.VideoLoadingProgressView;
            }
        }

        public void OnCompletion(MediaPlayer mp)
        {
            // A native video that finished playing leaves full screen.
            OnHideCustomView();
        }

        public bool OnError(MediaPlayer mp, MediaError what, int extra)
        {
            // Returning false reports the error as unhandled, and MediaPlayer then calls
            // OnCompletion, so a failed video also leaves full screen.
            return false;
        }

        public void OnPrepared(MediaPlayer mp)
        {
            if (_loadingView != null)
                _loadingView.Visibility = ViewStates.Gone;
        }

        public bool IsVideoFullscreen()
        {
            return _isVideoFullscreen;
        }

        public void SetOnToggledFullscreen(IToggledFullscreenCallback callback)
        {
            _toggledFullscreenCallback = callback;
        }

        public void ToggleFullscreen()
        {
            // When not already full screen, runs a script through the web view. The script asks
            // the first video element on the page to go full screen with the first request method
            // it supports (standard, moz- or webkit-prefixed), then plays it. Nothing happens if
            // there is no video element.
            if (!_isVideoFullscreen)
            {
                var js = "javascript:";
                js += "var videoElement = document.getElementsByTagName('video')[0];";
                js += "if (videoElement != undefined) {";
                js += "if (videoElement.requestFullscreen) {";
                js += "videoElement.requestFullscreen();";
                js += "videoElement.play();";
                js += "}";
                js += "else if (videoElement.mozRequestFullScreen) {";
                js += "videoElement.mozRequestFullScreen();";
                js += "videoElement.play();";
                js += "}";
                js += "else if (videoElement.webkitRequestFullscreen) {";
                js += "videoElement.webkitRequestFullscreen();";
                js += "videoElement.play();";
                js += "}";
                js += "}";
                _webView.LoadUrl(js);
            }
        }

        public override void OnShowCustomView(View view, ICustomViewCallback callback)
        {
            // Anything other than a FrameLayout returns before any state changes, so the flag
            // stays false and the platform callback is not kept.
            if (!(view is FrameLayout frameLayout))
            {
                return;
            }

            var focusedChild = frameLayout.FocusedChild;

            _isVideoFullscreen = true;
            _videoViewContainer = frameLayout;
            _videoViewCallback = callback;

            // Invisible, rather than gone, keeps the page layout's space while the video layout
            // fills its parent.
            _activityNonVideoView.Visibility = ViewStates.Invisible;
            _activityVideoView.AddView(_videoViewContainer, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));

            _activityVideoView.Visibility = ViewStates.Visible;
            if (_fadingLayout != null)
            {
                _fadingLayout.Visibility = ViewStates.Visible;
            }
            // For a native VideoView, this client becomes its prepared, completion and error
            // listener.
            if (focusedChild is VideoView videoView)
            {
                videoView.SetOnPreparedListener(this);
                videoView.SetOnCompletionListener(this);
                videoView.SetOnErrorListener(this);
            }
            else if (_webView != null && _webView.Settings.JavaScriptEnabled && focusedChild is SurfaceView)
            {
                var js = "javascript:";
                js += "var _ytrp_html5_video_last;";
                js += "var _ytrp_html5_video = document.getElementsByTagName('video')[0];";
                // The last-seen variable keeps the ended listener from being added twice to the
                // same element. On the video's end, the listener calls the web view's
                // _VideoEnabledWebView bridge, which posts OnHideCustomView on the main thread.
                js += "if (_ytrp_html5_video != undefined && _ytrp_html5_video != _ytrp_html5_video_last) {";
                js += "_ytrp_html5_video_last = _ytrp_html5_video;";
                js += "function _ytrp_html5_video_ended() {";
                js += "_VideoEnabledWebView.notifyVideoEnd();";
                js += "}";
                js += "_ytrp_html5_video.addEventListener('ended', _ytrp_html5_video_ended);";
                js += "}";
                _webView.LoadUrl(js);
            }

            if (_toggledFullscreenCallback != null)
            {
                _toggledFullscreenCallback.ToggledFullscreen(true);
            }
        }

        [Obsolete]
        public override void OnShowCustomView(View view, [GeneratedEnum] ScreenOrientation requestedOrientation,
            ICustomViewCallback callback)
        {
            // The requested orientation is ignored; the same steps run as in the two-argument
            // overload.
            OnShowCustomView(view, callback);
        }

        public override void OnHideCustomView()
        {
            try
            {
                if (_isVideoFullscreen)
                {
                    if (_fadingLayout != null)
                    {
                        _fadingLayout.Visibility = ViewStates.Invisible;
                    }

                    _activityVideoView.Visibility = ViewStates.Invisible;
                    // Views are restored in the reverse of the show steps: the video layout is
                    // hidden and emptied, then the page layout is shown again.
                    _activityVideoView.RemoveView(_videoViewContainer);
                    _activityNonVideoView.Visibility = ViewStates.Visible;

                    var custom = Class.FromType(typeof(ICustomViewCallback)).Name;
                    // The platform callback is told the view was hidden only if one is held and
                    // the Java class name looked up for the ICustomViewCallback type does not
                    // contain ".chromium.".
                    if (_videoViewCallback != null && !custom.Contains(".chromium."))
                    {
                        _videoViewCallback.OnCustomViewHidden();
                    }

                    _isVideoFullscreen = false;
                    _videoViewContainer = null;
                    _videoViewCallback = null;

                    if (_toggledFullscreenCallback != null)
                    {
                        _toggledFullscreenCallback.ToggledFullscreen(false);
                    }
                }
            }
            catch (Exception e)
            {
                // A failure in any step above still resets the state and reports leaving full
                // screen, and the exception is then logged.
                _isVideoFullscreen = false;
                _videoViewContainer = null;
                _videoViewCallback = null;

                if (_toggledFullscreenCallback != null)
                {
                    _toggledFullscreenCallback.ToggledFullscreen(false);
                }

                global::Eltaria.Mobile.Common.Services.AppLogger.Instance.TrackException(e);
            }
        }

        public bool OnBackPressed()
        {
            // Returns true when the back press was used to leave full screen, and false when the
            // caller should handle it.
            if (_isVideoFullscreen)
            {
                OnHideCustomView();
                return true;
            }
            else
            {
                return false;
            }
        }

        public interface IToggledFullscreenCallback
        {
            /// <summary>
            /// Receives true on entering full screen and false on leaving it, including after a
            /// failed hide.
            /// </summary>
            void ToggledFullscreen(bool fullscreen);
        }
    }
}
