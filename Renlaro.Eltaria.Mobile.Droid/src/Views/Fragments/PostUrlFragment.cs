/*
 * Shows a post's web page in a web view under the root activity, titling the action bar with the
 * post's Title, or with its Text when that is empty. OnCreateView finds the web view, sets the
 * title, configures the web view and publishes an MvxBackFromShareMessage. The back key first
 * walks the web view's history and is left to the host only when no earlier page remains. The web
 * view is paused and resumed along with the fragment. On stop, its Url is cleared and the optional
 * animation from the second constructor is cancelled.
 */
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Webkit;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.AutoLogin;
using Eltaria.Mobile.Core.Services.Email;
using Eltaria.Mobile.Core.Services.SocialActions.Messages.Events;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Execeptions;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.Root;
using Uri = Android.Net.Uri;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true)]
    internal class PostUrlFragment : OldFragmentBase<PostUrlViewModel>
    {
        public bool MenuIsClikable = true;
        /// <summary>
        /// _bottomUp and _social are set only by the two-argument constructor and stay null
        /// otherwise, which OnStop allows for.
        /// </summary>
        private readonly Animation _bottomUp;
        private readonly RelativeLayout _social;
        private View _view;
        private MvxWebView _webview;

        public PostUrlFragment()
        {
            
        }

        public PostUrlFragment(RelativeLayout social, Animation bottomUp)
        {
            _social = social;
            _bottomUp = bottomUp;
        }

        protected override int FragmentId => Resource.Layout.fragment_post_url_view;
        protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);
            // InitLayout must run first because it assigns _webview, which InitWebView configures;
            // its early return for a missing post comes after that assignment, so the web view is
            // still set up.
            InitLayout();
            InitWebView();
            EltariaMvxMessenger.Instance.Publish(new MvxBackFromShareMessage(this));
            return _view;
        }

        public override void OnViewModelSet()
        {
            // Subscribed here and removed in OnDestroy.
            ViewModel.PropertyChanged += ViewModelPropertyChangedImpl;
            base.OnViewModelSet();
        }

       

        public override void OnDestroy()
        {
            ViewModel.PropertyChanged -= ViewModelPropertyChangedImpl;
            base.OnDestroy();
        }

        private void ViewModelPropertyChangedImpl(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Refreshes the title when the post arrives after the view, using Text when Title is
            // null or empty.
            if (propertyChangedEventArgs.PropertyName != nameof(PostUrlViewModel.ThePost)) return;
            if (ViewModel.ThePost == null) return;
            var activity = (RootActivity) Activity;
            ((RootActivity)Activity)
                .SetSupportActionBarTitle(!string.IsNullOrEmpty(ViewModel.ThePost.Title)
                    ? ViewModel.ThePost.Title
                    : ViewModel.ThePost.Text);
        }

        protected override void SetSupportActionBarTitle()
        {
            if (ViewModel.ThePost != null)
            {
                ((RootActivity) Activity).SetSupportActionBarTitle(ViewModel.ThePost.Title.IsNotNullOrWhiteSpace()
                    ? ViewModel.ThePost.Title
                    : ViewModel.ThePost.Text);
            }
        }

        public override bool OnBackPressed()
        {
            // Going back inside the web view consumes the press; returning false lets the caller
            // handle it once the history is empty.
            var webView = _view.FindViewById<MvxWebView>(Resource.Id.webview);
            if (webView.CanGoBack())
            {
                webView.GoBack();
                return true;
            }

            return false;
        }

        private void InitLayout()
        {
            _webview = _view.FindViewById<MvxWebView>(Resource.Id.webview);
            var activity = (RootActivity) Activity;

            if (ViewModel.ThePost == null) return;
            ((RootActivity)Activity)
                .SetSupportActionBarTitle(!string.IsNullOrEmpty(ViewModel.ThePost.Title)
                    ? ViewModel.ThePost.Title
                    : ViewModel.ThePost.Text);
        }

        public override void OnResume()
        {
            base.OnResume();
            // _webview is assigned in InitLayout during OnCreateView, which runs before OnResume.
            _webview.OnResume();
        }

        public override void OnStop()
        {
            base.OnStop();
            if (_webview?.Url != null)
            {
                _webview.Url = null;
            }

            _bottomUp?.Cancel();
            _social?.ClearAnimation();
        }

        public override void OnPause()
        {
            base.OnPause();
            if (_webview != null)
            {
                _webview.OnPause();
            }
        }

        private void InitWebView()
        {
            var progress = _view.FindViewById<ProgressBar>(Resource.Id.progress);
            // Returns before any setup when the web view or its settings are missing; the progress
            // bar may itself be null, which the client allows for.
            if (_webview?.Settings == null) return;
            _webview.SetWebViewClient(new EltariaWebViewClient(progress));
            _webview.SetWebChromeClient(new EltariaChromeWebClient());
            // An initial scale of 1, together with overview mode and a wide viewport, starts the
            // page zoomed out to the screen width.
            _webview.SetInitialScale(1);
            _webview.Settings.DomStorageEnabled = true;
            _webview.Settings.LoadWithOverviewMode = true;
            _webview.Settings.UseWideViewPort = true;
            _webview.Settings.SetLayoutAlgorithm(WebSettings.LayoutAlgorithm.SingleColumn);
            _webview.ScrollBarStyle = ScrollbarStyles.OutsideOverlay;
            // Pinch zoom stays available while the on-screen zoom buttons are hidden.
            _webview.Settings.BuiltInZoomControls = true;
            _webview.Settings.DisplayZoomControls = false;
        }

        private class EltariaWebViewClient : WebViewClient
        {
            private readonly View _progress;

            public EltariaWebViewClient(View progress)
            {
                _progress = progress;
            }

            /// <summary>
            /// Set after the first finished load and never reset, so the history clearing below
            /// happens only once per client.
            /// </summary>
            private bool FirstPageLoaded { get; set; }

            public override void OnPageStarted(WebView view, string url, Bitmap favicon)
            {
                base.OnPageStarted(view, url, favicon);
                // The progress bar is shown on each page start and hidden on each finish.
                if (_progress != null)
                {
                    _progress.Visibility = ViewStates.Visible;
                }
            }

            public override void OnPageFinished(WebView view, string url)
            {
                if (_progress != null)
                {
                    _progress.Visibility = ViewStates.Gone;
                }

                base.OnPageFinished(view, url);

                if (FirstPageLoaded)
                {
                    return;
                }

                FirstPageLoaded = true;

                // Drops entries recorded before the first load finished, such as a redirect, so
                // OnBackPressed finds no earlier page while the first page is showing.
                if (view.CanGoBack())
                {
                    view.ClearHistory();
                }
            }

            public override bool ShouldOverrideKeyEvent(WebView view, KeyEvent e)
            {
                // Returning true for the back key keeps the web view from handling it, which
                // leaves back handling to the app and OnBackPressed.
                return Keycode.Back == e.KeyCode;
            }
        }

        private class EltariaChromeWebClient : WebChromeClient
        {
        }
    }
}
