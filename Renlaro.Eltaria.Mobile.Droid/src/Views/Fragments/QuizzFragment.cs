/*
 * Hosts a web quiz in a WebView inside the root activity's content frame. The view model's quiz
 * URL is loaded, and each time a page finishes, loadQuizz is evaluated with the quiz parameter
 * values. The progress bar appears when a page starts loading and is hidden only when the page
 * calls QuizzReady through the JavaScript bridge named androidQuizzInterface. Link navigations
 * leave the WebView for the app's web browser service. The back button is handed to the page, and
 * the fragment is popped only when the page calls WebViewClosed or QuizzFinished.
 */
using Android.Graphics;
using Android.Net.Http;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Java.Interop;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.Root;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    [MvxFragmentPresentation(
        typeof(RootViewModel),
        Resource.Id.content_frame,
        true,
        popBackStackImmediateFlag: MvxPopBackStack.Inclusive)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.QuizzFragment")]
    public class QuizzFragment : OldFragmentBase<QuizzViewModel>
    {
        private View _view;

        protected override int FragmentId => Resource.Layout.fragment_quizz_detail;
        protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // InitWebView looks up its controls inside this view, so the base view must exist
            // before it runs.
            _view = base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);
            InitWebView(_view);
            return _view;
        }

        protected override void SetSupportActionBarTitle()
        {
            // Skipped while no post is set; the title falls back to the post text when the title
            // is null or whitespace.
            if (ViewModel.ThePost != null)
            {
                ((RootActivity)Activity).SetSupportActionBarTitle(ViewModel.ThePost.Title.IsNotNullOrWhiteSpace() ? ViewModel.ThePost.Title : ViewModel.ThePost.Text);
            }
        }

        private void InitWebView(View view)
        {
            var webView = view.FindViewById<WebView>(Resource.Id.webView);
            var progress = view.FindViewById<ProgressBar>(Resource.Id.progress);
            webView.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
            // The page script reaches the bridge and the loadQuizz call, so JavaScript must be
            // enabled before the URL loads.
            webView.Settings.JavaScriptEnabled = true;
            // Only the Item2 value of each parameter tuple is kept, in order, for the
            // OnPageFinished call.
            webView.SetWebViewClient(new QuizzWebViewClient(ViewModel.QuizzParams?.Select(p => p.Item2).ToList(), progress));
            // Page script reaches the QuizzJavascriptInterface methods under this name.
            webView.AddJavascriptInterface(new QuizzJavascriptInterface(Activity, ViewModel, progress), "androidQuizzInterface");
            webView.SetWebChromeClient(new QuizzWebChromeClient(progress));
            // Loading comes last, so the clients and the bridge are already attached when the
            // first page events and script calls arrive.
            webView.LoadUrl(ViewModel.QuizzUrl);
        }

        public override bool OnBackPressed()
        {
            // Returning true consumes the back press without popping the fragment. Closing depends
            // on the page answering with WebViewClosed or QuizzFinished.
            View.FindViewById<WebView>(Resource.Id.webView).EvaluateJavascript("closeWebViewRequested", null, null);

            return true;
        }

        /// <summary>
        /// Keeps the progress bar but only forwards progress changes to the base client.
        /// </summary>
        private class QuizzWebChromeClient : WebChromeClient
        {
            private readonly ProgressBar _progress;

            public QuizzWebChromeClient(ProgressBar progress)
            {
                _progress = progress;
            }

            public override void OnProgressChanged(WebView view, int newProgress)
            {
                base.OnProgressChanged(view, newProgress);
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

            public override void OnPageStarted(WebView view, string url, Bitmap favicon)
            {
                base.OnPageStarted(view, url, favicon);
                _progress.Visibility = ViewStates.Visible;
            }

            /// <summary>
            /// Returning true stops the WebView from loading the request itself, so every link the
            /// page follows opens in the browser service instead.
            /// </summary>
            public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
            {
                XService.Instance.WebBrowser.ShowWebPage(request.Url.ToString());

                return true;
            }

            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);
                // Runs after every finished page load, not just the first. The body margin is then
                // set to zero.
                view.EvaluateJavascript("loadQuizz", _viewModelQuizzParams.ToArray(), null);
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
        /// Android calls these methods on a background bridge thread, so fragment and view work is
        /// posted with RunOnUiThread.
        /// </summary>
        private class QuizzJavascriptInterface : Java.Lang.Object
        {
            private readonly AndroidX.Fragment.App.FragmentActivity _context;
            private readonly ProgressBar _progress;
            private readonly QuizzViewModel _viewModel;

            public QuizzJavascriptInterface(AndroidX.Fragment.App.FragmentActivity context, QuizzViewModel viewModel, ProgressBar progress)
            {
                _context = context;
                _progress = progress;
                _viewModel = viewModel;
            }

            [Export]
            [JavascriptInterface]
            public void QuizzReady()
            {
                _context.RunOnUiThread(() => { _progress.Visibility = ViewStates.Gone; });
            }

            [Export]
            [JavascriptInterface]
            public void WebViewClosed()
            {
                _context.RunOnUiThread(() => { _context.SupportFragmentManager.PopBackStackImmediate(); });
            }

            [Export]
            [JavascriptInterface]
            public void QuizzFinished()
            {
                // The report command runs on the bridge thread before the back-stack pop is queued
                // on the UI thread.
                _viewModel.ReportQuizzFinished.Execute();
                _context.RunOnUiThread(() => { _context.SupportFragmentManager.PopBackStackImmediate(); });
            }

            [Export]
            [JavascriptInterface]
            public void ShowPostDetail(string postId)
            {
                // Ids that are not GUIDs are ignored without any message.
                if (Guid.TryParse(postId, out var postGuid))
                {
                    _viewModel.ShowPostDetailCommand.Execute(postGuid);
                }
            }

            [Export]
            [JavascriptInterface]
            public void ShowExternalLink(string link)
            {
                try
                {
                    link = link.Trim();
                    // Find accepts a URL anywhere in the trimmed text, not only a full match.
                    if (Patterns.WebUrl.Matcher(link).Find())
                    {
                        if (!link.StartsWith("http") && !link.StartsWith("https"))
                        {
                            link = "https://" + link;
                        }

                        XService.Instance.WebBrowser.ShowWebPage(link);
                    }
                }
                catch (Exception ex)
                {
                    // Failures such as a null link are logged rather than thrown back into the
                    // page's script call.
                    AppLogger.Instance.TrackException(ex);
                }
            }
        }
    }
}
