/*
 * Hosts a web page inside the root activity's navigation host and connects it to native Android
 * features. When the view is created, the fragment subscribes to file-chooser messages and sets up
 * a WebView with three helpers. A chrome client launches the file picker and swaps a fullscreen
 * video view in and out of the layout. A web view client sends other links to the external browser
 * and passes view model parameters to the page once it loads. A JavaScript interface lets the page
 * report closing and preview events. Each FileChooserMessage the fragment receives is forwarded to
 * the chrome client, which answers the page's pending file request.
 */
using Android.App;
using Android.OS;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Core.ViewModels.Root;
using Android.Views;
using Android.Content;
using System.Collections.Generic;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.VideoEnabledWebView;
using Eltaria.Mobile.Common.Services;
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Core.Messenging;
using Android.Runtime;
using Android.Graphics;
using Android.Webkit;
using Android.Net.Http;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Core.ViewModels.DocumentRepository;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.EmbeddedResources;
using Android.Net;
using Android.Widget;
using Android.Content.PM;
using Android.Media;
using Renlaro.Eltaria.Mobile.Droid.Messenging.Messages;
using AndroidX.Fragment.App;
using Java.Interop;
using System.Threading.Tasks;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.DocumentRepository
{
    /// <summary>
    /// Shown in the RootViewModel's nav_host_fragment with enter and exit animations. The fragment
    /// also implements the fullscreen callback, so the chrome client can tell it when video enters
    /// or leaves fullscreen.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel),
        Resource.Id.nav_host_fragment,
        true,
        Resource.Animation.eltaria_enter_right,
        Resource.Animation.eltaria_exit_left,
        Resource.Animation.eltaria_enter_left,
        Resource.Animation.eltaria_exit_right)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.documentrepository.DocumentRepositoryFragment")]
    public class DocumentRepositoryFragment : FragmentBase<DocumentRepositoryViewModel>, VideoEnabledWebChromeClient.IToggledFullscreenCallback
    {
        private WebView _webview;
        /// <summary>
        /// Kept as a field so FileChooserMessageReceived can reach the client that holds the
        /// pending file callback.
        /// </summary>
        private DocumentRepositoryWebChromeClient _webViewChromeClient;
        protected override int FragmentId => Resource.Layout.fragment_documentrepository;
        protected override int SelectedMenuEntryId => Resource.Id.nav_documentrepository;
        /// <summary>
        /// Request code the chrome client passes to StartActivityForResult when it opens the
        /// picker.
        /// </summary>
        public const int OpenFileChooser = 25;
        /// <summary>
        /// Token held from OnCreateView to OnDestroyView. It is passed by ref so Subscribe and
        /// Unsubscribe can set and clear it.
        /// </summary>
        private MvxSubscriptionToken _fileChooserToken;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);
            if (Activity != null)
            {
                // AdjustResize lets the page shrink above the keyboard, and FullSensor lets it
                // rotate. OnDestroyView puts back AdjustPan and Portrait.
                Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);
                Activity.RequestedOrientation = ScreenOrientation.FullSensor;
            }
            // One subscription per view lifetime; OnDestroyView releases it with the same token.
            EltariaMvxMessenger.Instance.Subscribe<FileChooserMessage>(ref _fileChooserToken, FileChooserMessageReceived);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // InitWebView needs the inflated view to find the WebView, the progress bar and both
            // layout containers.
            InitWebView(view);
        }

        /// <summary>
        /// Teardown runs the setup in reverse: the WebView is unfocused, destroyed and released,
        /// then the subscription is dropped. After the base teardown, orientation and input mode go
        /// back to portrait and pan.
        /// </summary>
        public override void OnDestroyView()
        {
            _webview.ClearFocus();
            _webview.Destroy();
            _webview.Dispose();
            _webview = null;
            EltariaMvxMessenger.Instance.Unsubscribe<FileChooserMessage>(ref _fileChooserToken);

            base.OnDestroyView();
            // Activity is still read after base.OnDestroyView, so this relies on the fragment
            // being attached at that point.
            Activity.RequestedOrientation = ScreenOrientation.Portrait;
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
        }

        /// <summary>
        /// MediaPreviewClosed restores this same title after a preview changes it.
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle(MenuStrings.MenuEntryDocumentRepository);
        }

        /// <summary>
        /// Back is always consumed. The page decides what happens through closeWebViewRequested and
        /// can end the screen by calling MediaLibraryClosed on the bridge.
        /// </summary>
        public override bool OnBackPressed()
        {
            _webview.EvaluateJavascript("closeWebViewRequested();", null);
            return true;
        }

        private void InitWebView(View view)
        {
            _webview = view.FindViewById<VideoEnabledWebView>(Resource.Id.documentRepositoryWebView);
            var progress = view.FindViewById<ProgressBar>(Resource.Id.visualisationProgress);

            _webview.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
            _webview.Settings.JavaScriptEnabled = true;
            _webview.FocusableInTouchMode = true;
            _webview.Focusable = true;
            _webview.Settings.DomStorageEnabled = true;
            _webview.Settings.JavaScriptEnabled = true;
            _webview.Settings.SetAppCacheEnabled(true);
            // Direct file loads are allowed, but pages loaded from file URLs can't read other
            // files or reach other origins.
            _webview.Settings.AllowFileAccess = true;
            _webview.Settings.AllowFileAccessFromFileURLs = false;
            _webview.Settings.AllowUniversalAccessFromFileURLs = false;
            // Pinch zoom is on while the on-screen zoom buttons stay hidden.
            _webview.Settings.BuiltInZoomControls = true;
            _webview.Settings.SetSupportZoom(true);
            _webview.Settings.DisplayZoomControls = false;
            _webview.Settings.SetPluginState(WebSettings.PluginState.On);
            // videoViewContainer receives the fullscreen video view, and activityContainer is the
            // normal content hidden while video is fullscreen.
            _webViewChromeClient = new DocumentRepositoryWebChromeClient(
                (RootActivity)Activity, 
                progress,
                view.FindViewById<RelativeLayout>(Resource.Id.videoViewContainer),
                view.FindViewById<RelativeLayout>(Resource.Id.activityContainer)
            );
            // Registers this fragment so ToggledFullscreen runs when the chrome client enters or
            // leaves fullscreen.
            _webViewChromeClient.SetOnToggledFullscreen(this);
            _webview.SetWebViewClient(new DocumentRepositoryWebViewClient(ViewModel, progress));
            // The page reaches these callbacks under the name androidEltariaInterface. Renaming
            // it breaks the page's calls.
            _webview.AddJavascriptInterface(new DocumentRepositoryJavascriptInterface(Activity, ViewModel, progress), "androidEltariaInterface");
            // Both clients are attached before LoadUrl, so the first load already goes through
            // OnPageStarted, OnPageFinished and URL filtering.
            _webview.SetWebChromeClient(_webViewChromeClient);
            _webview.LoadUrl(ViewModel.Url);
        }


        /// <summary>
        /// Hands the picker result to the chrome client, which completes the page's pending file
        /// request.
        /// </summary>
        private void FileChooserMessageReceived(FileChooserMessage message)
        {
            _webViewChromeClient.SetFileChooserResult(message);
        }

        /// <summary>
        /// Works on the current top activity rather than the fragment's Activity. Entering
        /// fullscreen forces landscape. Leaving calls ShowToolbar, clears the fullscreen window
        /// flag set in OnShowCustomView and forces portrait rather than the FullSensor set in
        /// OnCreateView.
        /// </summary>
        public void ToggledFullscreen(bool fullscreen)
        {
            var activity = AndroidService.Instance.CurrentTopActivity.Activity;
            if (activity != null)
            {
                if (fullscreen)
                {
                    activity.RequestedOrientation = ScreenOrientation.Landscape;
                }
                else
                {
                    if (activity is RootActivity)
                    {
                        ((RootActivity)activity).ShowToolbar(false);
                        activity.Window.ClearFlags(WindowManagerFlags.Fullscreen);
                    }
                    activity.RequestedOrientation = ScreenOrientation.Portrait;
                }

            }
        }

        /// <summary>
        /// Runs the file picker for the page and shows HTML fullscreen video. Fullscreen works by
        /// hiding the content container and putting the custom view the WebView supplies into the
        /// video container.
        /// </summary>
        public class DocumentRepositoryWebChromeClient : WebChromeClient, MediaPlayer.IOnPreparedListener, MediaPlayer.IOnCompletionListener, MediaPlayer.IOnErrorListener
        {
            private readonly ProgressBar _progress;
            private readonly RootActivity _rootActivity;
            /// <summary>
            /// Pending page callback, stored between OnShowFileChooser and SetFileChooserResult. A
            /// new chooser request replaces an unanswered one.
            /// </summary>
            private IValueCallback _filePathCallback;

            #region <-- Fullsceen video management -->

            private readonly ViewGroup _activityVideoView;
            private readonly ViewGroup _activityNonVideoView;
            private readonly View _loadingView;
            private readonly VideoEnabledWebView _webView;
            /// <summary>
            /// Set while a custom view is shown, so OnHideCustomView only tears down a view that
            /// was actually added.
            /// </summary>
            private bool _isVideoFullscreen;
            private VideoEnabledWebChromeClient.IToggledFullscreenCallback _toggledFullscreenCallback;
            private ICustomViewCallback _videoViewCallback;
            private FrameLayout _videoViewContainer;

            #endregion

            public DocumentRepositoryWebChromeClient(RootActivity activity, ProgressBar progress, ViewGroup parent, ViewGroup content)
            {
                _progress = progress;
                _rootActivity = activity;
                _activityVideoView = parent;
                _activityNonVideoView = content;
            }

            public override void OnProgressChanged(WebView view, int newProgress)
            {
                base.OnProgressChanged(view, newProgress);
            }

            /// <summary>
            /// Returning true tells the WebView the app owns the request and will answer it later.
            /// Without a root activity it returns false and the WebView handles the chooser itself.
            /// Multiple selection is always requested, whatever the page asked for.
            /// </summary>
            public override bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams)
            {
                if (_rootActivity != null)
                {
                    _filePathCallback = filePathCallback;
                    Intent intent = fileChooserParams.CreateIntent();
                    intent.PutExtra(Intent.ExtraAllowMultiple, true);
                    _rootActivity.StartActivityForResult(intent, DocumentRepositoryFragment.OpenFileChooser);
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Answers the pending request once and then clears it. For example, with three files
            /// picked, ParseResult may give null when the picker reports them only in ClipData, so
            /// the loop copies the three URIs into a new array. A cancel or a missing intent passes
            /// null, which the WebView treats as no selection.
            /// </summary>
            public void SetFileChooserResult(FileChooserMessage message)
            {
                if ((Result)message.ResultCode == Result.Ok && message.Intent != null)
                {
                    // ParseResult reads the result from the intent's data. The ClipData fallback
                    // below handles results that arrive only as multiple items.
                    Android.Net.Uri[] results = FileChooserParams.ParseResult((int)message.ResultCode, message.Intent);
                    if (results == null)
                    {
                        if (message.Intent.ClipData != null && message.Intent.ClipData.ItemCount > 0)
                        {
                            results = new Android.Net.Uri[message.Intent.ClipData.ItemCount];
                            for (int i = 0; i < message.Intent.ClipData.ItemCount; ++i)
                            {
                                results[i] = message.Intent.ClipData.GetItemAt(i).Uri;
                            }
                        }
                    }
                    _filePathCallback?.OnReceiveValue(results);
                }
                else
                {
                    _filePathCallback.OnReceiveValue(null);
                }
                _filePathCallback = null;
            }

            #region <-- Fullsceen video management -->

            /// <summary>
            /// Only FrameLayout custom views are handled. Any other view returns at once, without
            /// setting state or notifying the fragment.
            /// </summary>
            public override void OnShowCustomView(View view, ICustomViewCallback callback)
            {
                if (view is FrameLayout == false) return;

                // The focused child is read before the view is put into the video container. It
                // decides below which playback hooks get attached.
                var focusedChild = ((FrameLayout)view).FocusedChild;
                _isVideoFullscreen = true;
                _videoViewContainer = (FrameLayout)view;
                _videoViewCallback = callback;

                // hide main browser view
                // set each time we create a custom view because that operations also removes the flag
                if (_rootActivity != null)
                {
                    _rootActivity.HideToolbar();
                    _rootActivity.Window.AddFlags(WindowManagerFlags.Fullscreen);
                }


                // Invisible rather than Gone, so the content keeps its layout while hidden.
                _activityNonVideoView.Visibility = ViewStates.Invisible;
                
                // add the video view to the window
                _activityVideoView.AddView(_videoViewContainer, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
                _activityVideoView.Visibility = ViewStates.Visible;

                // For a native VideoView, this client listens for prepare, completion and error,
                // so the end of playback closes fullscreen.
                if (focusedChild is VideoView)
                {
                    ((VideoView)focusedChild).SetOnPreparedListener(this);
                    ((VideoView)focusedChild).SetOnCompletionListener(this);
                    ((VideoView)focusedChild).SetOnErrorListener(this);
                }
                else if (_webView != null && _webView.Settings.JavaScriptEnabled && focusedChild is SurfaceView)
                {
                    // YouTube video controls

                    const string jsStart = "javascript:";
                    var js = "";
                    js += "var _ytrp_html5_video_last;";
                    js += "var _ytrp_html5_video = document.getElementsByTagName('video')[0];";
                    js += "if (_ytrp_html5_video != undefined && _ytrp_html5_video != _ytrp_html5_video_last) {";
                    js += "_ytrp_html5_video_last = _ytrp_html5_video;";
                    js += "function _ytrp_html5_video_ended() {";
                    js += "_VideoEnabledWebView.notifyVideoEnd();"; // Tell the video end to the Android app
                    js += "}";
                    js += "_ytrp_html5_video.addEventListener('ended', _ytrp_html5_video_ended);";
                    js += "}";
                    _webView.LoadUrl(jsStart + js);
                }

                // The fragment turns the screen to landscape in response.
                _toggledFullscreenCallback?.ToggledFullscreen(true);
            }

            /// <summary>
            /// Guarded by the flag, so a second call, such as from OnCompletion after the WebView
            /// already hid the view, does nothing. If removing the view throws, the catch still
            /// resets state and notifies the fragment, so orientation returns to portrait and the
            /// error is logged.
            /// </summary>
            public override void OnHideCustomView()
            {
                try
                {
                    if (_isVideoFullscreen)
                    {
                        // Hide the video view, remove it, and show the non-video view
                        _activityVideoView.Visibility = ViewStates.Invisible;
                        _activityVideoView.RemoveView(_videoViewContainer);
                        _activityNonVideoView.Visibility = ViewStates.Visible;

                        _isVideoFullscreen = false;
                        _videoViewContainer = null;
                        _videoViewCallback = null;

                        _toggledFullscreenCallback?.ToggledFullscreen(false);
                    }
                }
                catch (Exception ex)
                {
                    _isVideoFullscreen = false;
                    _videoViewContainer = null;
                    _videoViewCallback = null;

                    _toggledFullscreenCallback?.ToggledFullscreen(false);

                    AppLogger.Instance.TrackException(ex);
                }
            }
            public void SetOnToggledFullscreen(VideoEnabledWebChromeClient.IToggledFullscreenCallback callback)
            {
                _toggledFullscreenCallback = callback;
            }

            /// <summary>
            /// Leaving fullscreen when a VideoView finishes playing.
            /// </summary>
            public void OnCompletion(MediaPlayer mp)
            {
                OnHideCustomView();
            }

            /// <summary>
            /// Returning false means the error is not handled here, so MediaPlayer then calls
            /// OnCompletion, and an error also leaves fullscreen.
            /// </summary>
            public bool OnError(MediaPlayer mp, [GeneratedEnum] MediaError what, int extra)
            {
                return false;
            }

            /// <summary>
            /// Hides the loading view, when one is set, once the video is ready to play.
            /// </summary>
            public void OnPrepared(MediaPlayer mp)
            {
                if (_loadingView != null)
                {
                    _loadingView.Visibility = ViewStates.Gone;
                }
            }

            #endregion
        }

        /// <summary>
        /// Keeps the WebView on its one start page, pushes every other link out to the external
        /// browser and sets up the page after each load.
        /// </summary>
        public class DocumentRepositoryWebViewClient : WebViewClient
        {
            private List<Task> _currentTasks = new List<Task>();
            private readonly ProgressBar _progress;
            private readonly List<string> _webViewParams;
            private readonly string _url;

            public DocumentRepositoryWebViewClient(DocumentRepositoryViewModel viewModel, ProgressBar progress)
            {
                // Keeps the second item of each view model parameter, in order. For example,
                // parameters (a, "x") and (b, "y") become ["x", "y"], which OnPageFinished passes
                // to the page.
                _webViewParams = viewModel?.WebViewParams?.Select(p => p.Item2).ToList();
                _url = viewModel?.Url;
                _progress = progress;
            }

            /// <summary>
            /// Always returns true, so the WebView never navigates by itself. Any URL that differs
            /// from _url, even only in its string form, opens in the external browser. A request
            /// for _url itself is absorbed without loading.
            /// </summary>
            public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
            {
                if(request.Url.ToString() != _url)
                {
                    XService.Instance.WebBrowser.ShowWebPage(request.Url.ToString());
                }
                return true;
            }

            public override void OnPageStarted(WebView view, string url, Bitmap favicon)
            {
                base.OnPageStarted(view, url, favicon);
                // Runs at the start of each load, before the page's own scripts check whether
                // fullscreen is available.
                view.EvaluateJavascript("document.fullscreenEnabled = true;", null);
            }

            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);

                // Calls loadFrontMediaLibrary with the parameter strings taken in the constructor.
                // This happens on every finished load, not only the first.
                view.EvaluateJavascript("loadFrontMediaLibrary", _webViewParams.ToArray(), null);

                view.EvaluateJavascript("document.body.style.margin = \"0px\";", null);
            }

            public override void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
            {
                base.OnReceivedHttpError(view, request, errorResponse);
            }

            public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
            {
                base.OnReceivedError(view, request, error);
            }


            public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
            {
                base.OnReceivedSslError(view, handler, error);
            }
        }

        /// <summary>
        /// Object the page calls as androidEltariaInterface; only members marked with both Export
        /// and JavascriptInterface can be reached. The WebView calls these on a background thread,
        /// which is why title changes are posted to the UI thread.
        /// </summary>
        private class DocumentRepositoryJavascriptInterface : Java.Lang.Object
        {

            private readonly FragmentActivity _context;
            private readonly ProgressBar _progress;
            private readonly DocumentRepositoryViewModel _viewModel;

            public DocumentRepositoryJavascriptInterface(FragmentActivity context, DocumentRepositoryViewModel viewModel, ProgressBar progress)
            {
                _context = context;
                _progress = progress;
                _viewModel = viewModel;
            }

            [Export]
            [JavascriptInterface]
            public void MediaLibraryReady()
            {
            }

            [Export]
            [JavascriptInterface]
            public async void MediaLibraryClosed()
            {
                await _viewModel.Close();
            }

            [Export]
            [JavascriptInterface]
            public void MediaPreviewDisplayed(string name)
            {
                if (_context is RootActivity rootActivity)
                    rootActivity.RunOnUiThread(() =>
                    {
                        rootActivity.SetSupportActionBarTitle(name);
                    });
            }


            [Export]
            [JavascriptInterface]
            public void MediaPreviewClosed()
            {
                if (_context is RootActivity rootActivity)
                    rootActivity.RunOnUiThread(() =>
                    {
                        rootActivity.SetSupportActionBarTitle(MenuStrings.MenuEntryDocumentRepository);
                    });
            }

            [Export]
            [JavascriptInterface]
            public void MediaDetailsClosed()
            {
            }
        }
    }
}
