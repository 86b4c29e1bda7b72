/*
 * Runs the screen for one live stream: a web player sized to the screen width at 16:9, a markdown
 * description in a web view, two comment lists and a comment box that supports mentions.
 * OnViewCreated sets up the lists, player, description and mention box, then joins the live
 * through the view model; OnDestroyView leaves the live, detaches the mention handlers and
 * destroys both web views. Between OnResume and OnPause the fragment listens for view-model
 * property changes and scroll-to-last-comment messages. The comment box is shared state: its text
 * watcher feeds MentionBox, and mention events rewrite its text with the watcher detached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Components;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Services;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Layout;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.VideoEnabledWebView;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Controls.MentionBox;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.MessageBus.Messages.Live;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Search;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;
using Color = Android.Graphics.Color;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post
{
    /// <summary>
    /// Hosted in the RootViewModel activity's content_frame, using the platform fade-in and
    /// fade-out animations.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true,
        global::Android.Resource.Animation.FadeIn, global::Android.Resource.Animation.FadeOut,
        int.MinValue, int.MinValue, int.MinValue, null, false, null, "", MvxPopBackStack.Inclusive, false)]
    public class LiveDetailFragment : FragmentBase<LiveDetailViewModel>, VideoEnabledWebChromeClient.IToggledFullscreenCallback, ITextWatcher
    {
        /// <summary>
        /// Main comment list (event_comments_age_old); it is the only list that gets the static
        /// binding adapter, and it is scrolled for new comments while the video layout is hidden.
        /// </summary>
        private MvxRecyclerView _comments;
        /// <summary>
        /// Comment list used while _videoLayout is visible; it is also reset to its first item when
        /// the player enters fullscreen.
        /// </summary>
        private MvxRecyclerView _inlaidComments;
        /// <summary>
        /// Kept so that each new comment toast cancels the one before it instead of queuing behind
        /// it.
        /// </summary>
        private Toast _previousToast;
        /// <summary>
        /// Filled by the subscription in OnResume and released in OnPause, so messages only arrive
        /// while the fragment is resumed.
        /// </summary>
        private MvxSubscriptionToken _srollViewMessageSubscription;
        private VideoEnabledWebView _player;
        private BindableMarkdownView _description;
        private EditText _commentBox;
        private RelativeLayout _videoLayout;

        /// <summary>
        /// Navigation handler for the player web view; this fragment uses the constructor that
        /// takes the player parameters and the live URL.
        /// </summary>
        public class LiveDetailWebViewClient : WebViewClient
        {
            private readonly System.Collections.Generic.List<string> _videoPlayerParams;
            private readonly string _liveUrl;
            private readonly Activity _activity;

            public LiveDetailWebViewClient(Activity activity)
            {
                _activity = activity;
            }

            public LiveDetailWebViewClient(System.Collections.Generic.List<string> videoPlayerParams, string liveUrl)
            {
                _videoPlayerParams = videoPlayerParams;
                _liveUrl = liveUrl;
            }

            [System.Obsolete("deprecated")]
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                // Link navigation is forwarded only when the live URL contains live-external;
                // otherwise the link is swallowed, because the method returns true in every case.
                if (_liveUrl.Contains("live-external"))
                {
                    // Open url in app if possible
                    if (!EltariaTools.Instance.OpenMediaVideoInAppOrDefault(_activity ?? view.Context as Activity, new global::Eltaria.Mobile.Core.ViewModels.Medias.EltariaMediaVideoViewModel() { VideoUrl = url }))
                    {
                        // Open url in browser
                        XService.Instance.WebBrowser.ShowWebPage(url);
                    }
                }
                return true;
            }

            public override void OnPageFinished(WebView view, string url)
            {
                // The body margin is cleared on every finished page so the player fills the view
                // with no border.
                view.EvaluateJavascript("document.body.style.margin = \"0px\";", null);
                base.OnPageFinished(view, url);

                // Only pages under the app's web root receive the player start call, with the
                // values taken from the view model's player parameters in InitPlayer.
                if (url.Contains(GlobalConfiguration.WebRootUrl))
                {
                    view.EvaluateJavascript("document.body.style.margin = \"0px\";", null);
                    view.EvaluateJavascript("loadSocApp", _videoPlayerParams.ToArray(), null);
                }
            } 
        }

        /// <summary>
        /// Navigation handler for the description web view: it blocks every link and, once the page
        /// loads, applies the theme background and padding before expanding or collapsing the view.
        /// </summary>
        public class LiveDetailDescriptionWebViewClient : WebViewClient
        {
            private bool _shouldShow;

            /// <summary>
            /// InitDescription passes !CanComment, so users who cannot comment see the description
            /// expanded at once, and the others see it collapsed until they tap
            /// load_live_description.
            /// </summary>
            public LiveDetailDescriptionWebViewClient(bool shouldShowWhenPageFinished = false)
            {
                _shouldShow = shouldShowWhenPageFinished;
            }

            [System.Obsolete("deprecated")]
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                return true;
            }

            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);
                view.EvaluateJavascript("document.body.style.backgroundColor = \"" + ThemeService.Instance.PostBackgroundColor + "\";", null);
                view.EvaluateJavascript("document.body.style.padding = \"10px\";", null);
                if (_shouldShow)
                {
                    view.Expand(300);
                }
                else
                {
                    view.Collapse(300, false);
                }
            }
        }

        /// <summary>
        /// Object exposed to the player page under the name androidPublicInterface, through which
        /// the page reports its content height.
        /// </summary>
        private class LivePlayerJavascriptInterface : Java.Lang.Object
        {
            private readonly RelativeLayout _nonvideoLayout;
            private readonly Android.Webkit.WebView _webView;

            public LivePlayerJavascriptInterface(Android.Webkit.WebView webView, RelativeLayout nonvideoLayout)
            {
                _webView = webView;
                _nonvideoLayout = nonvideoLayout;
            }

            /// <summary>
            /// The page can call this, and the call is accepted and ignored.
            /// </summary>
            [Java.Interop.Export]
            [JavascriptInterface]
            public void VideoPostReady()
            {
            }

            [Java.Interop.Export]
            [JavascriptInterface]
            public void Resize(float height)
            {
                // Layout changes are posted to the main thread, because Android calls
                // JavascriptInterface methods on a background thread. The reported height is
                // multiplied by the density: 202.5 at density 3 gives 607 pixels. The player and
                // its holder both take the full screen width.
                AndroidService.Instance.MainThreadDispatcher.ExecuteOnMainThreadAsync(() =>
                {
                    var displayMetrics = AndroidService.Instance.DisplayMetrics;
                    _webView.LayoutParameters = new RelativeLayout.LayoutParams(displayMetrics.WidthPixels, (int)(height * displayMetrics.Density));
                    _nonvideoLayout.LayoutParameters = new LinearLayout.LayoutParams(displayMetrics.WidthPixels, (int)(height * displayMetrics.Density));
                }, true);
            }
        }

        protected override int FragmentId => Resource.Layout.fragment_live_detail;
        protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();

        /// <summary>
        /// Passes the full text and the caret position to MentionBox after each edit. The mention
        /// handlers detach this watcher while they rewrite the text, so their own SetText calls do
        /// not come back through here.
        /// </summary>
        public async void AfterTextChanged(IEditable editable)
        {
            int selectionStart = _commentBox.SelectionStart;
            var commentValue = editable.ToString();

            await MentionBox.Instance.UpdateCommentValue(commentValue, selectionStart, 50);
        }

        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {
            // Reports the range about to be replaced: typing over 3 selected characters at index
            // 10 reports 10 to 13.
            MentionBox.Instance.SelectionChanged(start, start + count);
        }

        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {
        }

        /// <summary>
        /// Called by VideoEnabledWebChromeClient through SetOnToggledFullscreen. Fullscreen forces
        /// landscape and jumps the inlaid list to position 0, where the scroll logic expects new
        /// comments to appear; leaving fullscreen forces portrait.
        /// </summary>
        public void ToggledFullscreen(bool fullscreen)
        {
            if (fullscreen)
            {
                Activity.RequestedOrientation = ScreenOrientation.Landscape;
                (_inlaidComments.GetLayoutManager() as LinearLayoutManager)?.ScrollToPositionWithOffset(0, 0);
            }
            else
            {
                Activity.RequestedOrientation = ScreenOrientation.Portrait;
            }
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            // Raised by the view model to clear mention colouring from the comment box.
            ViewModel.MentionsCleaned += MentionCleaned;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // AdjustResize keeps the comment box above the keyboard, and KeepScreenOn stops the
            // display from sleeping during the live; OnDestroy restores AdjustPan and clears the
            // flag.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);
            Activity.Window.AddFlags(WindowManagerFlags.KeepScreenOn);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            AppLogger.Instance.TrackView(this);
            ((RootActivity)Activity).HideToolbar();

            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // InitCommentsLists must run first because it assigns _commentBox, which
            // InitMentionBox uses; InitPlayer and InitDescription read LiveInfos and CanComment
            // from the view model.
            InitCommentsLists(view);
            InitPlayer(view);
            InitDescription(view);
            InitMentionBox(view);
            SetCustomColors(view);

            //Join Live
            if (ViewModel != null)
            {
                // Joining runs each time a view is created and is paired with LeaveLiveCommand in
                // OnDestroyView.
                ViewModel.JoinLiveCommand.Execute();
                // Users who can comment load the description on tap; the others get it visible at
                // once, with the eye icon hidden.
                if (ViewModel.CanComment)
                {
                    this.View.FindViewById<LinearLayout>(Resource.Id.load_live_description).Click += LiveDetailFragment_Click;
                }
                else
                {
                    ViewModel.IsLiveDescriptionVisible = true;
                    this.View.FindViewById<ImageView>(Resource.Id.live_comments_eye_icon).Visibility = ViewStates.Gone;
                }
            }
        }

        private void LiveDetailFragment_Click(object sender, EventArgs e)
        {
            ViewModel.ShowLiveDescriptionCommand.Execute();
        }

        /// <summary>
        /// Applies theme colours; the gradient backgrounds are tinted only when the layout's
        /// background really is a GradientDrawable.
        /// </summary>
        private void SetCustomColors(View view)
        {
            view.FindViewById<LinearLayout>(Resource.Id.load_live_description).SetBackgroundColor(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor());
            var ll_layout_gradient_black = view.FindViewById<LinearLayout>(Resource.Id.ll_layout_gradient_black).Background as GradientDrawable;
            if (ll_layout_gradient_black != null)
            {
                ll_layout_gradient_black.SetColor((int)ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor());
            }
            var ll_home_inline_world_transparent = view.FindViewById<LinearLayout>(Resource.Id.ll_layout_gradient_black).Background as GradientDrawable;
            if (ll_home_inline_world_transparent != null)
            {
                ll_home_inline_world_transparent.SetColor((int)ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor());
            }

            view.FindViewById<ImageView>(Resource.Id.live_can_comment_icon).SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            Activity.Window.ClearFlags(WindowManagerFlags.KeepScreenOn);
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
        }
        public override bool OnBackPressed()
        {
            // The back press is consumed only when MentionBox reports that it handled it;
            // otherwise it goes on to the host.
            if (MentionBox.Instance.OnBackPressed())
                return true;
            return false;
        }

        private void InitMentionBox(View view)
        {
            var resultMentionView = this.BindingInflate(Resource.Layout.popup_mention_box_result, null);
            resultMentionView.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            _commentBox.AddTextChangedListener(this);

            // The width of -1 and the height of -2 are the Android MATCH_PARENT and WRAP_CONTENT
            // constants, and the Height is then set in pixels. The density is truncated before the
            // multiply, so density 2.75 gives 2 × 200 = 400 pixels.
            var resultView = new PopupMentionBoxResultView(resultMentionView, -1, -2, _commentBox, null) { Height = 200 * (int)view.Context.Resources.DisplayMetrics.Density };

            MentionBox.Instance.MentionAdded += MentionAdded;
            MentionBox.Instance.MentionDeleted += MentionDeleted;
            // Elevation is only available from Lollipop on, so older devices get a flat popup.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                resultView.Elevation = 5;
            }
            MentionBox.Instance.SetResultView(resultView);
            MentionBox.Instance.SetSearchService(SearchService.Instance);
        }

        /// <summary>
        /// Rebuilds the text from MentionBox's formatted comment and colours each mention with the
        /// buttons colour. A mention's EndIndex is inclusive while the span end is exclusive, hence
        /// the + 1: a mention at 5..9 gets the span 5 to 10.
        /// </summary>
        private void MentionAdded(object sender, CommentModifiedEventArgs args)
        {
            var stringBuilder = new SpannableStringBuilder(args.NewFormattedComment);

            foreach (var userMention in MentionBox.Instance.UserMentions)
            {
                stringBuilder.SetSpan(new ForegroundColorSpan(ThemeService.Instance.ButtonsColor.ToAndroidColor()), userMention.StartIndex, userMention.EndIndex + 1, SpanTypes.ExclusiveExclusive);
            }

            // The watcher is detached so the SetText below does not reach MentionBox as a user
            // edit; the caret is then placed at the end of the text.
            _commentBox.RemoveTextChangedListener(this);
            _commentBox.SetText(stringBuilder, TextView.BufferType.Spannable);
            _commentBox.SetSelection(_commentBox.Text.Length);
            _commentBox.AddTextChangedListener(this);
        }

        private void MentionDeleted(object sender, CommentModifiedEventArgs args)
        {
            // Re-applies the spans after a mention is removed, while keeping the caret where it
            // was.
            var stringBuilder = new SpannableStringBuilder(_commentBox.EditableText);
            stringBuilder.RemoveSpans();
            stringBuilder.AddSpans();

            // The caret is captured before SetText, because replacing the text resets the
            // selection.
            var oldSelectionStart = _commentBox.SelectionStart;

            _commentBox.RemoveTextChangedListener(this);
            _commentBox.SetText(stringBuilder, TextView.BufferType.Spannable);
            _commentBox.AddTextChangedListener(this);
            _commentBox.SetSelection(oldSelectionStart);
        }

        /// <summary>
        /// Removes all mention spans without adding new ones, then moves the caret to the end.
        /// </summary>
        private void MentionCleaned(object sender, EventArgs e)
        {
            var stringBuilder = new SpannableStringBuilder(_commentBox.EditableText);
            stringBuilder.RemoveSpans();

            _commentBox.RemoveTextChangedListener(this);
            _commentBox.SetText(stringBuilder, TextView.BufferType.Spannable);
            _commentBox.SetSelection(_commentBox.Text.Length);
            _commentBox.AddTextChangedListener(this);
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            // Every configuration change that reaches the fragment toggles the player's fullscreen
            // state.
            _player.ToggleFullscreen();
        }

        public override void OnPause()
        {
            // Undoes both subscriptions made in OnResume, so that no handler runs while the
            // fragment is paused.
            ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            EltariaMvxMessenger.Instance.Unsubscribe<ScrollViewToLastCommentMessage>(ref _srollViewMessageSubscription);
            base.OnPause();
        }

        public override void OnResume()
        {
            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            // Messages arrive on a thread-pool thread and are moved to the UI thread; the
            // Activity?. check drops them when the fragment is no longer attached.
            EltariaMvxMessenger.Instance.SubscribeOnThreadPoolThread<ScrollViewToLastCommentMessage>(ref _srollViewMessageSubscription, message => Activity?.RunOnUiThread(() => ScrollViewMessageReceived(message)));

            base.OnResume();
        }

        /// <summary>
        /// Decides between scrolling and toasting for a new comment. It returns early unless both
        /// lists use a LinearLayoutManager. The list checked is the inlaid one while the video
        /// layout is visible and the main one otherwise. The list scrolls to position 0 only when
        /// its first fully visible item is already 0 or the comment was written by the current
        /// user. A reader who is scrolled down to item 4 gets a toast instead.
        /// </summary>
        private void ScrollViewMessageReceived(ScrollViewToLastCommentMessage message)
        {
            LinearLayoutManager layoutManager = _comments.GetLayoutManager() as LinearLayoutManager;
            LinearLayoutManager inlaidLayoutManager = _inlaidComments.GetLayoutManager() as LinearLayoutManager;
            if (layoutManager == null)
            {
                return;
            }

            var positionComment = layoutManager.FindFirstCompletelyVisibleItemPosition();
            if (inlaidLayoutManager == null)
            {
                return;
            }
            var positionInlaidComments = inlaidLayoutManager.FindFirstCompletelyVisibleItemPosition();

            //check if card is visible
            if (_videoLayout.Visibility == ViewStates.Visible)
            {
                if (positionInlaidComments == 0 || message.CreatorId == EltariaApp.Instance.CurrentUserProfile.User.Id)
                {
                    _inlaidComments.SmoothScrollToPosition(0);
                }
                else
                {
                    ShowCommentToast(LiveStrings.TxtNewCommentToastLabel);
                }
                return;
            }

            if (positionComment == 0 || message.CreatorId == EltariaApp.Instance.CurrentUserProfile.User.Id)
            {
                _comments.SmoothScrollToPosition(0);
            }
            else
            {
                ShowCommentToast(LiveStrings.TxtNewCommentToastLabel);
            }
        }

        private void ShowCommentToast(string commentMessage)
        {
            // The label is shortened at a word boundary, with 20 as the limit passed to
            // TruncateAtWord.
            string comment = commentMessage.TruncateAtWord(20, true);

            Activity.RunOnUiThread(() =>
            {
                var view = LayoutInflater.From(Activity).Inflate(Resource.Layout.event_toast, null);
                View toastRoot = view.FindViewById<LinearLayout>(Resource.Id.toast_root);
                ImageView imgView = toastRoot.FindViewById<ImageView>(Resource.Id.image);
                TextView textView = toastRoot.FindViewById<TextView>(Resource.Id.message);

                //background
                var shape = new GradientDrawable();
                shape.SetColor((int)ThemeService.Instance.ButtonsColor.ToAndroidColor());
                shape.SetCornerRadius(50);
                toastRoot.Background = shape;

                //TextView
                textView.Text = comment;
                textView.Gravity = GravityFlags.Center;

                //Image
                imgView.SetImageDrawable(ContextCompat.GetDrawable(Activity, Resource.Drawable.chatBubble));

                //Cancel previous toast
                _previousToast?.Cancel();
                //Toast
                _previousToast = new Toast(Activity);
                // Shown near the bottom centre, raised 160 pixels.
                _previousToast.SetGravity(GravityFlags.Bottom | GravityFlags.CenterHorizontal, 0, 160);
                _previousToast.Duration = ToastLength.Long;
                _previousToast.View = view;
                _previousToast.Show();
            });
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // When the view model supplies a non-empty replacement for a banned comment, the box
            // text is swapped with the watcher detached and the caret put at the end.
            if (propertyChangedEventArgs.PropertyName == nameof(ViewModel.ReplaceBannedComment) && !string.IsNullOrEmpty(ViewModel.ReplaceBannedComment))
            {
                _commentBox.RemoveTextChangedListener(this);
                _commentBox.SetText(ViewModel.ReplaceBannedComment, TextView.BufferType.Spannable);
                _commentBox.SetSelection(_commentBox.Text.Length);
                _commentBox.AddTextChangedListener(this);
            }
        }

        public override void OnDestroyView()
        {
            if (ViewModel != null)
            {
                // Leaves the live joined in OnViewCreated, before the mention box and the web
                // views are torn down.
                ViewModel.LeaveLiveCommand.Execute();
            }

            CleanMentionBox();
            DisposeWebViews(View);

            // Undoes the landscape lock that fullscreen may have set, and shows the toolbar hidden
            // in OnCreateView.
            Activity.RequestedOrientation = ScreenOrientation.Portrait;
            ((RootActivity)Activity).ShowToolbar(false);
            base.OnDestroyView();
        }

        /// <summary>
        /// MentionBox is a shared static instance, so this fragment's handlers are removed and its
        /// state cleaned up; otherwise it would keep calling into a dead view.
        /// </summary>
        private void CleanMentionBox()
        {
            if (_commentBox != null)
            {
                _commentBox.RemoveTextChangedListener(this);
            }

            MentionBox.Instance.MentionAdded -= MentionAdded;
            MentionBox.Instance.MentionDeleted -= MentionDeleted;
            MentionBox.Instance.Cleanup();
        }

        /// <summary>
        /// Both web views are destroyed and then disposed when the view goes away, and the
        /// description field is cleared.
        /// </summary>
        private void DisposeWebViews(View view)
        {
            _player.ClearFocus();
            _player.Destroy();
            _player.Dispose();

            _description.ClearFocus();
            _description.Destroy();
            _description.Dispose();
            _description = null;
        }

        private void InitPlayer(View view)
        {
            _player = view.FindViewById<VideoEnabledWebView>(Resource.Id.vw_campaign_content);
            _videoLayout = view.FindViewById<RelativeLayout>(Resource.Id.video_layout);
            var nonVideoLayout = view.FindViewById<RelativeLayout>(Resource.Id.vw_campaign_holder);
            var drag = view.FindViewById<LiveCommentsFadingDragLayout>(Resource.Id.rl_comments_container);

            var displayMetrics = AndroidService.Instance.DisplayMetrics;
            // The width in dp is the pixel width divided by the density, and the height keeps
            // 16:9. For example, 1080 px at density 3 gives 360 dp, a height of 202.5 dp, and a
            // view height of 607 pixels.
            var initialWidth = displayMetrics.WidthPixels / displayMetrics.Density;
            var initialHeight = initialWidth * 9.0f / 16.0f;

            _player.LayoutParameters = new RelativeLayout.LayoutParams(displayMetrics.WidthPixels, (int)(initialHeight * displayMetrics.Density));
            nonVideoLayout.LayoutParameters = new LinearLayout.LayoutParams(displayMetrics.WidthPixels, (int)(initialHeight * displayMetrics.Density));
            _player.SetBackgroundColor(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, global::Android.Resource.Color.Black)));
            
            // The chrome client moves the player between the normal holder and _videoLayout for
            // fullscreen, with the drag layout; its fullscreen callback comes back to
            // ToggledFullscreen.
            var webViewClient = new VideoEnabledWebChromeClient(nonVideoLayout, _videoLayout, null, _player, drag);
            webViewClient.SetOnToggledFullscreen(this);
            _player.SetWebChromeClient(webViewClient);
            // Only the second item of each player parameter pair is sent to the page; if
            // VideoPlayerParams is null, the list passed is null.
            _player.SetWebViewClient(new LiveDetailWebViewClient(ViewModel.VideoPlayerParams?.Select(p => p.Item2).ToList(), this.ViewModel.LiveInfos.LiveUrl));
            _player.AddJavascriptInterface(new LivePlayerJavascriptInterface(_player, nonVideoLayout), "androidPublicInterface");
            _player.Settings.JavaScriptEnabled = true;
            _player.Settings.DomStorageEnabled = true;
            // Lets the live video start without a tap on the page.
            _player.Settings.MediaPlaybackRequiresUserGesture = false;
            
            var url = ViewModel.LiveInfos.LiveUrl;
            // The placeholder is filled with the dp width formatted in the invariant culture, so
            // the decimal separator is always a dot.
            url = url.Replace("{VIDEO_WIDTH}", initialWidth.ToString(CultureInfo.InvariantCulture));
            
            _player.LoadUrl(url);
        }
        
        private void InitDescription(View view)
        {
            // The description gets the post background colour and JavaScript, which its client
            // needs to style the page after loading.
            _description = view.FindViewById<BindableMarkdownView>(Resource.Id.video_description);
            _description.SetBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor());
            _description.Settings.JavaScriptEnabled = true;
            _description.SetWebViewClient(new LiveDetailDescriptionWebViewClient(!ViewModel.CanComment));
        }

        private void InitCommentsLists(View view)
        {
            // The comment box is looked up here too, because InitMentionBox attaches its watcher
            // and popup to it.
            _comments = view.FindViewById<MvxRecyclerView>(Resource.Id.event_comments_age_old);
            _inlaidComments = view.FindViewById<MvxRecyclerView>(Resource.Id.event_comments);
            _commentBox = view.FindViewById<EditText>(Resource.Id.et_comment_box);
            if (_comments != null)
            {
                // The static binding set styles the comment rows of the main list only; the inlaid
                // list keeps its adapter from the layout.
                _comments.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());
            }
            ThemeHelper.FormatViewEdit(_commentBox);
        }

        /// <summary>
        /// Maps item layouts to the styling applied to their views; fragment_event_comments is the
        /// only entry.
        /// </summary>
        IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var dic = new Dictionary<int, StaticBindingSet>();
            AddContentStaticBindingSet(dic);
            return dic;
        }

        void AddContentStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {

            var bindingSet = new StaticBindingSet();
            // Comment text is set in the buttons colour at 13sp, the nickname at 15sp, and the
            // date uses the shared date style.
            bindingSet.Bind<TextView>(Resource.Id.txt_comment_age_old)
              .Do(view =>
              {
                  ThemeHelper.FormatViewText(view, TypefaceStyle.Normal, 13f);
                  view.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
              });

            bindingSet.Bind<TextView>(Resource.Id.txt_creation_date_age_old)
            .Do(view =>
            {
                ThemeHelper.FormatViewTextDateTime(view);
            });

            bindingSet.Bind<TextView>(Resource.Id.txt_comment_nickname_age_old)
            .Do(view =>
            {
                ThemeHelper.FormatViewText(view, TypefaceStyle.Normal, 15f);
            });

            // The key is the comment item layout, so every row inflated from it gets these three
            // stylings.
            staticBindingSetDictionary.Add(Resource.Layout.fragment_event_comments, bindingSet);
        }
    }
}
