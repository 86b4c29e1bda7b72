/*
 * Shows the page at SMCViewModel.SmcUrl in a WebView with JavaScript enabled, and keeps a progress
 * bar over it while it loads. Three nested helpers share that progress bar: the chrome client
 * shows it on load progress and routes file-chooser requests to RootActivity. The view client
 * shows it when a page starts and sends the loadSmc script with the view model's parameters when
 * the page finishes. The JavaScript bridge hides the bar when the page calls SmcFrontRouterReady.
 * The chooser result returns as a FileChooserMessage, which is subscribed in OnCreateView,
 * unsubscribed in OnDestroyView and handed to the chrome client.
 */
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using AndroidX.Fragment.App;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Messenging.Messages;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Constants;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.SMC;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Javascript;
using Android.Graphics;
using Java.Interop;
using Eltaria.Mobile.Core.Models.Others;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, Resource.Animation.push_left_in, Resource.Animation.push_left_out, Resource.Animation.push_right_in, Resource.Animation.push_right_out, AddToBackStack = true)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.smc.SMCFragment")]
    public class SMCFragment : FragmentBase<SMCViewModel>
    {
        /// <summary>
        /// Kept so OnDestroyView can unsubscribe the handler registered in OnCreateView.
        /// </summary>
        private MvxSubscriptionToken _fileChooserToken;
        private View _view;
        /// <summary>
        /// Request code the chrome client passes to StartActivityForResult when opening the file
        /// chooser.
        /// </summary>
        public const int OpenFileChooser = 25;
        protected override int FragmentId => Resource.Layout.fragment_smc;

        protected override int SelectedMenuEntryId => Resource.Id.MenuEntryHome;
        private SMCWebChromeClient _webChromeClient;
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            // Pan mode moves the page up when the keyboard opens instead of resizing the window;
            // OnDestroyView restores AdjustResize.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);

            // Subscribed again each time the view is created, matching the unsubscribe in
            // OnDestroyView.
            EltariaMvxMessenger.Instance.Subscribe<FileChooserMessage>(ref _fileChooserToken, FileChooserMessageReceived);

            InitWebView(_view);

            return _view;
        }

        private void FileChooserMessageReceived(FileChooserMessage message)
        {
            // Forwards the activity result to the chrome client that holds the pending WebView
            // callback.
            this._webChromeClient.SetFileChooserResult(message);
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();

            EltariaMvxMessenger.Instance.Unsubscribe<FileChooserMessage>(ref _fileChooserToken);
            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);
        }

        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle(string.Empty);
        }

        private void InitWebView(View view)
        {
            var webView = view.FindViewById<WebView>(Resource.Id.webview);
            var progress = view.FindViewById<ProgressBar>(Resource.Id.smc_loader);

            webView.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
            webView.Settings.JavaScriptEnabled = true;
            // Only the second item of each SmcParams tuple is kept, in order, as the parameters
            // sent with loadSmc.
            webView.SetWebViewClient(
                new SMCWebViewClient(
                        this.ViewModel.SmcParams?.Select(p => p.Item2).ToList(),
                        progress
                ));

            // Exposed to page scripts as window.androidSmcInterface, so the page can call
            // SmcFrontRouterReady.
            webView.AddJavascriptInterface(
                new SMCJavascriptInterface(
                        this.Activity,
                        this.ViewModel,
                        progress
                    )
                , "androidSmcInterface");

            // Kept in a field so FileChooserMessageReceived can reach the same instance the
            // WebView uses.
            _webChromeClient = new SMCWebChromeClient((RootActivity)Activity, progress);
            webView.SetWebChromeClient(_webChromeClient);

            // Loading starts only after the clients and the bridge are attached, so events from
            // the first page reach them.
            webView.LoadUrl(this.ViewModel.SmcUrl);
        }

        private class SMCWebChromeClient : WebChromeClient
        {
            private readonly ProgressBar _progress;
            private readonly RootActivity _rootActivity;
            private IValueCallback _filePathCallback;

            public SMCWebChromeClient(RootActivity rootActivity, ProgressBar progress)
            {
                this._progress = progress;
                this._rootActivity = rootActivity;
            }

            public override void OnProgressChanged(WebView view, int newProgress)
            {
                base.OnProgressChanged(view, newProgress);

                // Any progress update shows the bar, including 100; hiding it is left to
                // SmcFrontRouterReady.
                if (_progress.Visibility != ViewStates.Visible)
                {
                    _progress.Visibility = ViewStates.Visible;
                }
            }

            public override bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams)
            {
                if (_rootActivity != null)
                {
                    // Held until SetFileChooserResult answers it; returning true tells the WebView
                    // a chooser is open and that the callback will be invoked.
                    _filePathCallback = filePathCallback;
                    var intent = fileChooserParams.CreateIntent();
                    _rootActivity.StartActivityForResult(intent, OpenFileChooser);
                    return true;
                }

                // Without an activity to launch the chooser, the request is declined.
                return false;
            }

            /// <summary>
            /// A result that arrives with no chooser pending is ignored, since _filePathCallback is null then.
            /// The callback is answered once and then cleared, because the WebView allows only one
            /// answer per request.
            /// </summary>
            public void SetFileChooserResult(FileChooserMessage message)
            {
                // ParseResult turns the result code and intent into the selected URIs, or null
                // when the chooser was cancelled.
                _filePathCallback?.OnReceiveValue(WebChromeClient.FileChooserParams.ParseResult((int) message.ResultCode, message.Intent));
                _filePathCallback = null;
            }
        }

        private class SMCWebViewClient : WebViewClient
        {
            private readonly ProgressBar _progress;
            private readonly List<string> _viewModelSMCParams;

            public SMCWebViewClient(List<string> viewModelSMCParams, ProgressBar progress)
            {
                this._viewModelSMCParams = viewModelSMCParams;
                this._progress = progress;
            }

            public override void OnPageStarted(WebView view, string url, Bitmap favicon)
            {
                base.OnPageStarted(view, url, favicon);
                // Shown at every page start, redirects included.
                _progress.Visibility = ViewStates.Visible;
            }

            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);

                // Runs after every finished page: loadSmc is sent with the view model parameters,
                // then the body margin is set to zero so the content fills the WebView.
                view.EvaluateJavascript("loadSmc", _viewModelSMCParams.ToArray(), null);
                view.EvaluateJavascript("document.body.style.margin = \"0px\";", null);
            }

            public override void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
            {
                base.OnReceivedHttpError(view, request, errorResponse);
            }

            public override void OnReceivedError(
              WebView view,
              IWebResourceRequest request,
              WebResourceError error
            )
            {
                base.OnReceivedError(view, request, error);
            }

            /// <summary>
            /// Left to the base WebViewClient, which cancels the load on an SSL error.
            /// </summary>
            public override void OnReceivedSslError(
              WebView view,
              SslErrorHandler handler,
              Android.Net.Http.SslError error
            )
            {
                base.OnReceivedSslError(view, handler, error);
            }
        }

        private class SMCJavascriptInterface: Java.Lang.Object
        {
            private readonly FragmentActivity _context;
            private readonly SMCViewModel _viewModel;
            private readonly ProgressBar _progress;
            public SMCJavascriptInterface(FragmentActivity context, SMCViewModel viewModel, ProgressBar progress)
            {
                _context = context;
                _progress = progress;
                _viewModel = viewModel;
            }

            /// <summary>
            /// Export makes the method visible to Java, and JavascriptInterface makes it callable
            /// from page scripts.
            /// </summary>
            [Export]
            [JavascriptInterface]
            public void SmcFrontRouterReady()
            {
                // Bridge calls arrive on a WebView background thread, so the progress bar is
                // changed on the UI thread.
                _context.RunOnUiThread(() =>
                {
                    _progress.Visibility = ViewStates.Gone;
                }
                );
            }
        }
    }
}
