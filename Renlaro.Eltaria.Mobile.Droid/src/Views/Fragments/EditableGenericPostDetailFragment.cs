/*
 * Shows one post in a collapsing-toolbar screen and plays its embedded media in a web view that
 * can go fullscreen. The base class inflates the layout and binds the view model. OnCreateView
 * keeps the root view in _view, sizes the header image, wires the web view's clients and
 * JavaScript bridge, and applies theme colours. Every later lifecycle method looks up its views
 * through _view. ViewModel changes to ThePost re-run the header logic, and the chosen action-bar
 * buttons depend on the view-model state and a company moderation setting. The nested web client
 * injects page setup once loading ends, and the JavaScript bridge lets page script resize the
 * player.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Google.Android.Material.AppBar;
using Google.Android.Material.FloatingActionButton;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.MediaPlayers;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.SocialActions.Messages.Events;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.Root;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.VideoEnabledWebView;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    /// <summary>
    /// Hosted in the root view model's content frame, with the back-stack flag set to true and
    /// slide animations for enter, exit and pop.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame,
        true, Resource.Animation.fragment_slide_left_enter, Resource.Animation.fragment_slide_left_exit,
        Resource.Animation.fragment_slide_right_enter, Resource.Animation.fragment_slide_right_exit)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.EditableGenericPostDetailFragment")]
    public class EditableGenericPostDetailFragment :
        OldFragmentBase<EditableGenericPostDetailViewModel>,
        VideoEnabledWebChromeClient.IToggledFullscreenCallback
    {
        /// <summary>
        /// Root view from OnCreateView; it is never cleared, so OnPause, OnResume and OnDestroy can
        /// still find child views after OnDestroyView.
        /// </summary>
        private View _view;

        /// <summary>
        /// Layout that the base class inflates for this fragment.
        /// </summary>
        protected override int FragmentId => Resource.Layout.EditablePostDetailFragment;

        protected override int SelectedMenuEntryId => Resource.Id.action_post_detail;

        /// <summary>
        /// Called by the chrome client when the video enters or leaves fullscreen; leaving always
        /// forces portrait, whatever orientation was requested before.
        /// </summary>
        public void ToggledFullscreen(bool fullscreen)
        {
            if (fullscreen)
                // NOTE: https://code.google.com/p/android/issues/detail?id=179027
                Activity.RequestedOrientation = ScreenOrientation.Landscape;
            else
                // NOTE: https://code.google.com/p/android/issues/detail?id=179027
                Activity.RequestedOrientation = ScreenOrientation.Portrait;
        }

        /// <summary>
        /// Picks the action bar buttons with the same rules as OnStart, but does nothing when no
        /// view model is bound yet.
        /// </summary>
        public void ConfigureOptionsMenu()
        {
            // Menu   
            if (ViewModel != null)
            {
                EltariaActionBar eltariaActionBar;

                // Delete and share buttons appear only in the delete state and only if moderation
                // is allowed; the archive state gets the archive button instead, and any other
                // case hides every button.
                if (ViewModel.State.IsUgcListDelete() &&
                    EltariaApp.Instance.GetCompanyPrivacyBoolSetting(global::Eltaria.DataObject.PrivacySettings.PrivacySettingNameSdo.AllowUgcContentModeration))
                    eltariaActionBar = new EltariaActionBarBuilder().ShowShareDeleteButton().Build();
                else if (ViewModel.State.IsUgcListArchive() &&
                         EltariaApp.Instance.GetCompanyPrivacyBoolSetting(global::Eltaria.DataObject.PrivacySettings.PrivacySettingNameSdo.AllowUgcContentModeration))
                    eltariaActionBar = new EltariaActionBarBuilder().ShowArchiveButton().Build();
                else
                    eltariaActionBar = new EltariaActionBarBuilder().HideAll().Build();

                ((RootActivity) Activity)?.FormatEltariaMenu(eltariaActionBar);
            }
        }

        /// <summary>
        /// Returns false unconditionally, on every back press, whatever the screen state.
        /// </summary>
        public override bool OnBackPressed()
        {
            return false;
        }

        /// <summary>
        /// Subscribes before calling the base, so a ThePost change raised while the base binds is
        /// not missed; OnDestroy removes the handler.
        /// </summary>
        public override void OnViewModelSet()
        {
            ViewModel.PropertyChanged += ViewModelPropertyChangedImpl;
            base.OnViewModelSet();
        }

        /// <summary>
        /// Only ThePost changes matter, and only once the view exists, since LoadImages reads child
        /// views from _view.
        /// </summary>
        private void ViewModelPropertyChangedImpl(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == nameof(ViewModel.ThePost) && _view != null)
            {
                LoadImages(_view);
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AppLogger.Instance.TrackView(this);
        }

        /// <summary>
        /// Toolbar title and header image are set here only when the post is already loaded; a post
        /// that arrives later is handled by the property-changed handler.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);

            if (ViewModel.ThePost != null)
            {
                LoadImages(_view);

                var toolbar = _view.FindViewById<Toolbar>(Resource.Id.toolbar);
                toolbar.Title = ViewModel.ThePost?.Title.ValueOrEmpty();
            }

            var messenger = EltariaMvxMessenger.Instance;
            // Announces that this screen is now shown, by publishing the back-from-share message
            // with this fragment as sender.
            messenger.Publish(new MvxBackFromShareMessage(this));

            // The web view must be set up before it is used in OnStart and OnResume, which look it
            // up through _view.
            InitWebView();
            SetCustomColors();

            return _view;
        }

        /// <summary>
        /// Header colours come from the theme service, while the edit bar and post metadata texts
        /// get theme fonts: 15 for the title and 13 for the counters.
        /// </summary>
        private void SetCustomColors()
        {
            _view.FindViewById<CollapsingToolbarLayout>(Resource.Id.toolbar_layout)
                .SetBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor());
            _view.FindViewById<Toolbar>(Resource.Id.toolbar)
                .SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            ThemeHelper.FormatFab(_view.FindViewById<FloatingActionButton>(Resource.Id.edit_bar_fab_accept));
            ThemeHelper.FormatFab(_view.FindViewById<FloatingActionButton>(Resource.Id.edit_bar_fab_cancel));

            ThemeHelper.FormatViewText(_view.FindViewById<TextView>(Resource.Id.edit_bar_title), TypefaceStyle.Normal, 15f);
            ThemeHelper.FormatViewTextDateTime(_view.FindViewById<TextView>(Resource.Id.edit_bar_created));
            ThemeHelper.FormatViewTextDateTime(_view.FindViewById<TextView>(Resource.Id.post_created));
            ThemeHelper.FormatViewText(_view.FindViewById<TextView>(Resource.Id.post_like_count), TypefaceStyle.Normal, 13f);
            ThemeHelper.FormatViewText(_view.FindViewById<TextView>(Resource.Id.post_comment_count), TypefaceStyle.Normal, 13f);
        }

        /// <summary>
        /// Joins the web view to its chrome client for fullscreen video, to a web client that
        /// finishes page setup, and to a JavaScript bridge.
        /// </summary>
        private void InitWebView()
        {
            var webView = _view.FindViewById<VideoEnabledWebView>(Resource.Id.post_mediaplayer);
            var nonVideoLayout = _view.FindViewById<RelativeLayout>(Resource.Id.videoLayout);
            var videoLayout = _view.FindViewById<RelativeLayout>(Resource.Id.nonVideoLayout);

            webView.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(AndroidService.Instance.Context, Android.Resource.Color.Black)));

            var videoPlayerChromeClient = new VideoEnabledWebChromeClient(nonVideoLayout, videoLayout);
            videoPlayerChromeClient.SetOnToggledFullscreen(this);

            webView.SetWebChromeClient(videoPlayerChromeClient);

            // Only the first embedded player's provider counts; with no post or no players it
            // stays null and no stylesheet is injected.
            var provider = ViewModel.ThePost?.EmbedMediaPlayers?.FirstOrDefault()?.Provider;
            // Each player parameter entry gives its second item, in order, as the arguments later
            // passed to the page's loadSocApp call.
            webView.SetWebViewClient(new VideoPlayerWebViewClient(provider, ViewModel.VideoPlayerParams?.Select(p => p.Item2).ToList()));

            // Page script reaches the bridge under the name androidPublicInterface, so renaming it
            // breaks the page's calls.
            webView.AddJavascriptInterface(new VideoPlayerJavascriptInterface(Activity, ViewModel, webView, nonVideoLayout, provider), "androidPublicInterface");
        }

        /// <summary>
        /// Brings back the activity toolbar that SetupCollapsingToolbarLayout hid when the fragment
        /// started.
        /// </summary>
        public override void OnDestroyView()
        {
            base.OnDestroyView();
            ((RootActivity)Activity).ShowToolbar();
        }

        /// <summary>
        /// Runs on every start, so the fragment toolbar and menu are set up again after returning
        /// from another screen.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            SetupCollapsingToolbarLayout(_view);

            EltariaActionBar eltariaActionBar;
            if (ViewModel.State.IsUgcListDelete() &&
                EltariaApp.Instance.GetCompanyPrivacyBoolSetting(global::Eltaria.DataObject.PrivacySettings.PrivacySettingNameSdo.AllowUgcContentModeration))
                eltariaActionBar = new EltariaActionBarBuilder().ShowShareDeleteButton().Build();
            else if (ViewModel.State.IsUgcListArchive() &&
                     EltariaApp.Instance.GetCompanyPrivacyBoolSetting(global::Eltaria.DataObject.PrivacySettings.PrivacySettingNameSdo.AllowUgcContentModeration))
                eltariaActionBar = new EltariaActionBarBuilder().ShowArchiveButton().Build();
            else
                eltariaActionBar = new EltariaActionBarBuilder().HideAll().Build();

            ((RootActivity) Activity).FormatEltariaMenu(eltariaActionBar);
        }

        /// <summary>
        /// Both menu items run commands on the view model cast to GenericPostDetailViewModel; every
        /// item, matched or not, is reported as handled.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menuItem_ShareOrDelete)
            {
                ((GenericPostDetailViewModel) ViewModel).DeletePostCommand.Execute();
            }
            else if (item.ItemId == Resource.Id.menuItem_ArchiveLabel)
            {
                ((GenericPostDetailViewModel) ViewModel).ArchivePostCommand.Execute();
            }

            return true;
        }

        /// <summary>
        /// Collapses the header when there is no post, no media list, or no wide image URL, and
        /// shows the post title in the action bar instead; when an image exists nothing changes
        /// here.
        /// </summary>
        private void LoadImages(View view)
        {
            var imageView = view.FindViewById<WrapShowMoreImageView>(Resource.Id.post_image);
            var layoutCollapsible = view.FindViewById<CollapsingToolbarLayout>(Resource.Id.toolbar_layout);
            var appBar = view.FindViewById<AppBarLayout>(Resource.Id.app_bar);

            if (ViewModel.ThePost != null)
            {
                if (ViewModel.ThePost.MediaList == null ||
                    ViewModel.ThePost.GetImageUrl(MediaSize.Wide).IsNullOrWhiteSpace())
                {
                    imageView.Visibility = ViewStates.Gone;
                    // Collapses with animation and turns off the collapsing title, so the title is
                    // shown only once, in the action bar.
                    appBar.SetExpanded(false, true);
                    layoutCollapsible.TitleEnabled = false;
                    ((RootActivity) Activity).SetSupportActionBarTitle(ViewModel.ThePost?.Title.ValueOrEmpty());
                }
            }
            else
            {
                imageView.Visibility = ViewStates.Gone;
                appBar.SetExpanded(false, true);
                layoutCollapsible.TitleEnabled = false;
                ((RootActivity) Activity).SetSupportActionBarTitle(ViewModel.ThePost?.Title.ValueOrEmpty());
            }
        }

        /// <summary>
        /// Uses the fragment's own toolbar as the action bar and hides the activity one;
        /// OnDestroyView undoes this.
        /// </summary>
        private void SetupCollapsingToolbarLayout(View view)
        {
            var loCollapsibleToolbar = view.FindViewById<CollapsingToolbarLayout>(Resource.Id.toolbar_layout);
            var activity = (RootActivity) Activity;
            // Collapsing toolbar settings
            var toolbar = _view.FindViewById<Toolbar>(Resource.Id.toolbar);
            // Transparent, so the header behind the toolbar shows through while it is expanded.
            toolbar.SetBackgroundColor(Color.Transparent);
            activity.HideToolbar();
            activity.SetSupportActionBar(toolbar);
            activity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            activity.SupportActionBar.SetDisplayShowCustomEnabled(true);
            // The expanded title is drawn transparent, so the title text shows only after the
            // header collapses.
            loCollapsibleToolbar.SetExpandedTitleColor(new Android.Graphics.Color(
                ContextCompat.GetColor(Context, Android.Resource.Color.Transparent)));
        }

        /// <summary>
        /// PauseTimers in WebView pauses JavaScript timers for all web views in the process, not
        /// just this one; OnResume resumes them in the reverse order.
        /// </summary>
        public override void OnPause()
        {
            var webView = _view.FindViewById<VideoEnabledWebView>(Resource.Id.post_mediaplayer);
            webView.OnPause();
            webView.PauseTimers();
            base.OnPause();
        }

        public override void OnResume()
        {
            base.OnResume();
            var webView = _view.FindViewById<VideoEnabledWebView>(Resource.Id.post_mediaplayer);
            webView.ResumeTimers();
            webView.OnResume();
        }

        /// <summary>
        /// Removes the handler first so a late ThePost change cannot reach views that are being
        /// destroyed.
        /// </summary>
        public override void OnDestroy()
        {
            ViewModel.PropertyChanged -= ViewModelPropertyChangedImpl;
            DisposeWebViews();
            base.OnDestroy();
        }

        /// <summary>
        /// Destroys the player and the three markdown views found through _view; this relies on
        /// _view still holding the root view after OnDestroyView.
        /// </summary>
        private void DisposeWebViews()
        {
            var webView = _view.FindViewById<VideoEnabledWebView>(Resource.Id.post_mediaplayer);
            webView.Destroy();
            webView.Dispose();

            var descView = _view.FindViewById<BindableMarkdownView>(Resource.Id.post_description);
            descView.ClearFocus();
            descView.Destroy();
            descView.Dispose();

            var authorView = _view.FindViewById<BindableMarkdownView>(Resource.Id.post_author);
            authorView.ClearFocus();
            authorView.Destroy();
            authorView.Dispose();

            var titleView = _view.FindViewById<BindableMarkdownView>(Resource.Id.post_title);
            titleView.ClearFocus();
            titleView.Destroy();
            titleView.Dispose();
        }

        /// <summary>
        /// Keeps every navigation inside the web view and, once a page finishes, applies provider
        /// styling and starts the embedded player.
        /// </summary>
        public class VideoPlayerWebViewClient : WebViewClient
        {
            /// <summary>
            /// Arguments for the page's loadSocApp call, taken in order from the view model's
            /// player parameters.
            /// </summary>
            private readonly List<string> _videoPlayerParams;
            private EmbedMediaPlayerProviderSdo? _provider;

            public VideoPlayerWebViewClient(EmbedMediaPlayerProviderSdo? provider, List<string> videoPlayerParams)
            {
                _provider = provider;
                _videoPlayerParams = videoPlayerParams;
            }

            /// <summary>
            /// Loads every URL in this same web view and returns true, so links never leave the
            /// app.
            /// </summary>
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                view.LoadUrl(url);
                return true;
            }

            public override void OnPageFinished(WebView view, string url)
            {
                // Only for the ResolutionLive provider: injects a stylesheet link into the page
                // head; the ticks query value differs on each load, so every injection requests a
                // new URL.
                if (_provider != null && _provider.Value == EmbedMediaPlayerProviderSdo.ResolutionLive)
                    view.LoadUrl(
                        "javascript:(function() {" +
                            "var head = document.getElementsByTagName('head').item(0);" +
                            "var cssLink = document.createElement('link');" +
                            "cssLink.type = 'text/css';" +
                            "cssLink.rel = 'stylesheet';" +
                            "cssLink.charset = 'UTF-8';" +
                            "cssLink.href = 'https://cdn.example/blob/css/mobile/droid-embedded-player.css" +
                            "?ver=" + DateTime.Now.Ticks.ToString() + "';" +
                            "head.appendChild(cssLink);" +
                        "})()");

                // Base processing runs after the stylesheet is injected but before the player is
                // started.
                base.OnPageFinished(view, url);

                // Only pages under the configured web root get the margin reset and the loadSocApp
                // call; other pages are left as loaded.
                if (url.Contains(GlobalConfiguration.WebRootUrl))
                {
                    view.EvaluateJavascript("document.body.style.margin = \"0px\";", null);
                    // NOTE: Must call async method on Android since sync can cause black video and audio at the same time :(
                    view.EvaluateJavascript("loadSocApp", _videoPlayerParams.ToArray(), null);
                }
            }
        }

        /// <summary>
        /// Object exposed to page script; its methods run on a web view thread, so each one
        /// dispatches its work to the main thread.
        /// </summary>
        private class VideoPlayerJavascriptInterface : Java.Lang.Object
        {
            private readonly FragmentActivity _context;
            private readonly RelativeLayout _nonvideoLayout;

            private readonly GenericPostDetailViewModel _viewModel;
            private readonly WebView _webView;
            private EmbedMediaPlayerProviderSdo? _provider;

            public VideoPlayerJavascriptInterface(FragmentActivity context,
                GenericPostDetailViewModel viewModel, WebView webView,
                RelativeLayout nonvideoLayout, EmbedMediaPlayerProviderSdo? provider)
            {
                _context = context;
                _viewModel = viewModel;
                _webView = webView;
                _nonvideoLayout = nonvideoLayout;
                _provider = provider;
            }

            /// <summary>
            /// Both attributes are needed for page script to see the method: one exposes it to
            /// JavaScript and the other exports it to Java under its name.
            /// </summary>
            [Android.Webkit.JavascriptInterface]
            [Java.Interop.Export]
            public void VideoPostReady()
            {
                AndroidService.Instance.MainThreadDispatcher.ExecuteOnMainThreadAsync(() =>
                {
                }, true);
            }

            /// <summary>
            /// Height comes from the page in density-independent units and is scaled to pixels; for
            /// example 200 at density 2.5 gives 500 pixels, and the cast drops any fraction.
            /// </summary>
            [Android.Webkit.JavascriptInterface]
            [Java.Interop.Export]
            public void Resize(float height)
            {
                AndroidService.Instance.MainThreadDispatcher.ExecuteOnMainThreadAsync(() =>
                {
                    var realDisplayMetrics = AndroidService.Instance.DisplayMetrics;

                    // Player and its surrounding layout both get the full display width and the
                    // same height, so they keep the same size.
                    _webView.LayoutParameters = new RelativeLayout.LayoutParams(realDisplayMetrics.WidthPixels,
                        (int) (height * realDisplayMetrics.Density));
                    _nonvideoLayout.LayoutParameters = new RelativeLayout.LayoutParams(realDisplayMetrics.WidthPixels,
                        (int) (height * realDisplayMetrics.Density));

                }, true);
            }
        }
    }

}
