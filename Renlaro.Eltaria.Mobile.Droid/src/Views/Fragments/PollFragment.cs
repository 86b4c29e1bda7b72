/*
 * Shows a poll as a web page inside a WebView and links that page to the native app. OnCreateView
 * inflates the layout, then InitWebView attaches a chrome client, a page client and a JavaScript
 * bridge, all sharing one progress bar, and loads PollUrl. After each page load the page client
 * hands the poll parameters to the page. The page calls back through the bridge to hide the
 * progress bar, report that the poll is finished, or close, and the last two pop this fragment off
 * the back stack.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Eltaria.Mobile.Common.Services;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Enums;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.Root;
using System;
using System.Collections.Generic;
using AndroidX.Fragment.App;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    /// <summary>
    /// The true argument adds the fragment to the back stack, which is the entry the bridge's
    /// PopBackStackImmediate calls remove.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.rootFrameLayout, true, Resource.Animation.root_slide_in_left, Resource.Animation.abc_fade_out, Resource.Animation.abc_fade_in, Resource.Animation.root_slide_out_left)]
    public class PollFragment : OldFragmentBase<PollViewModel>
    {
        private View _view;

        protected override int FragmentId => Resource.Layout.quizz;
        protected override int SelectedMenuEntryId => nameof(Resource.Id.MenuEntryHome).GetMenuEntryViewId();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);

            InitWebView(_view);
            // AdjustResize lets the keyboard shrink the window so poll inputs stay visible, and
            // OnDestroyView puts AdjustPan back for the rest of the activity.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);
            return _view;
        }

        /// <summary>
        /// Nothing is popped here and true is returned, so the page gets to react to
        /// closeWebViewRequested; the shown paths that leave are the bridge's WebViewClosed and
        /// PollFinished.
        /// </summary>
        public override bool OnBackPressed()
        {
            View.FindViewById<WebView>(Resource.Id.quizzeWebView)
                .EvaluateJavascript("closeWebViewRequested", null, null);
            return true;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
        }

        protected override void SetSupportActionBarTitle()
        {
            // With no Post the title is left as it is; a null or whitespace Title falls back to
            // the post's Text.
            if (ViewModel.Post != null)
            {
                ((RootActivity)Activity).SetSupportActionBarTitle(ViewModel.Post.Title.IsNotNullOrWhiteSpace() ? ViewModel.Post.Title : ViewModel.Post.Text);
            }
        }

        private void InitWebView(View view)
        {
            WebView webView = view.FindViewById<WebView>(Resource.Id.quizzeWebView);
            var mWebViewProgress = view.FindViewById<ProgressBar>(Resource.Id.quizzeWebViewProgress);

            webView.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
            webView.Settings.JavaScriptEnabled = true;

            // Only the second element of each PollParams entry reaches the page; for example
            // entries ("a","1") and ("b","2") become the list ["1","2"].
            webView.SetWebViewClient(new QuizzWebViewClient(ViewModel.PollParams?.Select(p => p.Item2).ToList(), mWebViewProgress));
            // The bridge is registered before LoadUrl because an added interface only takes effect
            // on the next page load; page scripts reach it as androidPollInterface.
            webView.AddJavascriptInterface(new PollJavascriptInterface(Activity, ViewModel, mWebViewProgress), "androidPollInterface");

            webView.SetWebChromeClient(new PollWebChromeClient(mWebViewProgress));
            webView.LoadUrl(ViewModel.PollUrl);
        }

        private class PollWebChromeClient : WebChromeClient
        {
            private readonly ProgressBar _progress;

            public PollWebChromeClient(ProgressBar progress)
            {
                _progress = progress;
            }

            /// <summary>
            /// Any progress report, including 100, makes the bar visible, so this client never
            /// hides it; only the bridge's WebViewReady does.
            /// </summary>
            public override void OnProgressChanged(WebView view, int newProgress)
            {
                base.OnProgressChanged(view, newProgress);


                if (_progress.Visibility != ViewStates.Visible)
                {
                    _progress.Visibility = ViewStates.Visible;
                }
            }
        }
        private class QuizzWebViewClient : WebViewClient
        {
            private readonly ProgressBar _progress;
            private readonly List<string> _viewModelQuizzParams;

            public QuizzWebViewClient(List<string> viewModelQuizzParams, ProgressBar progress)
            {
                _viewModelQuizzParams = viewModelQuizzParams;
                _progress = progress;
            }

            public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
            {
                base.OnPageStarted(view, url, favicon);
                _progress.Visibility = ViewStates.Visible;
            }
            /// <summary>
            /// Runs after every finished page load, including reloads, so the page receives its
            /// parameters through loadPoll each time; the margin reset then removes the default
            /// body margin.
            /// </summary>
            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);
                view.EvaluateJavascript("loadPoll", _viewModelQuizzParams.ToArray(), null);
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

            public override void OnReceivedSslError(WebView view, SslErrorHandler handler, Android.Net.Http.SslError error)
            {
                base.OnReceivedSslError(view, handler, error);
            }
        }

        /// <summary>
        /// Bridge methods are invoked from the WebView's own background thread, not the UI thread,
        /// so every view or fragment change is posted with RunOnUiThread.
        /// </summary>
        private class PollJavascriptInterface : Java.Lang.Object
        {
            private readonly FragmentActivity _context;
            private readonly ProgressBar _progress;
            private readonly PollViewModel _viewModel;

            public PollJavascriptInterface(FragmentActivity context, PollViewModel viewModel, ProgressBar progress)
            {
                _context = context;
                _progress = progress;
                _viewModel = viewModel;
            }

            /// <summary>
            /// JavascriptInterface exposes the method to page scripts, and Export publishes it to
            /// Java under its own name.
            /// </summary>
            [Android.Webkit.JavascriptInterface]
            [Java.Interop.Export()]
            public void WebViewReady()
            {
                _context.RunOnUiThread(() => { _progress.Visibility = ViewStates.Gone; });
            }

            [Android.Webkit.JavascriptInterface]
            [Java.Interop.Export()]
            public void PollFinished()
            {
                // The command runs on the bridge thread before the pop is queued, so the finish is
                // reported even if the pop later fails.
                _viewModel.ReportPollFinished.Execute();

                _context.RunOnUiThread(() => {
                    _context.SupportFragmentManager.PopBackStackImmediate();
                });
            }

            [Android.Webkit.JavascriptInterface]
            [Java.Interop.Export()]
            public void WebViewClosed()
            {
                _context.RunOnUiThread(() => {
                    // Errors from the pop are swallowed, so a pop attempted after the activity
                    // saved its state, or during teardown, does not crash the app.
                    try
                    {
                        _context.SupportFragmentManager.PopBackStackImmediate();
                    }
                    catch
                    {

                    }
                });
            }
        }
    }
}
