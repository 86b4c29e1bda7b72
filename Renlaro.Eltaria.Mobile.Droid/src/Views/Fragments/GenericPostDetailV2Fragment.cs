/*
 * Renders a post's detail screen from a PostDetailV2ViewModel: a header album or an autoplaying
 * web video, a vertical chain of content blocks built in code, and static sections for tags,
 * documents, the last comment, recommendations, reactions and social buttons. OnViewCreated
 * registers the back callback and subscribes to the view model's PropertyChanged before InitLayout
 * builds everything once. After that, the notifications handled in ViewModel_PropertyChanged
 * rebuild only the part they name. When the post has exactly one media, a Glide listener on the
 * album extracts colours from its bitmap, and SetColors repaints the gradients, text, buttons,
 * scroll background and status bar. ResetElements returns all of these to theme colours and clears
 * blocks and video before another post is loaded, and OnDestroyView unhooks the handlers and tears
 * the video down before the base call.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Bindings.VideoEnabledWebView;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.BackCallbacks;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Orientation;
using Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper;
using Renlaro.Eltaria.Mobile.Droid.Listeners.Glide;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.PostDetail;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Reactions;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.VideoEnabledWebView;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.Models;
using MvvmCross.DroidX.RecyclerView;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Google.Android.Material.AppBar;
using Google.Android.Material.Button;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.MediaPlayers;
using Eltaria.DataObject.Post.Detail.Blocks;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Audio;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.SocialActions.Messages.Events;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.PostV2;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    /// <summary>
    /// Hosts the fragment in the content frame of the RootViewModel activity and adds it to the
    /// back stack, with the four named enter, exit, pop-enter and pop-exit animations. Popping
    /// removes back stack entries inclusively.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, Resource.Animation.UpToBottomEnter, Resource.Animation.UpToBottomExit, Resource.Animation.BottomToDownEnter, Resource.Animation.BottomToDownExit, popBackStackImmediateFlag: MvxPopBackStack.Inclusive)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.GenericPostDetailV2Fragment")]
    public class GenericPostDetailV2Fragment : FragmentBase<PostDetailV2ViewModel>, VideoEnabledWebChromeClient.IToggledFullscreenCallback, View.IOnLayoutChangeListener, PopupWindow.IOnDismissListener
    {
        /// <summary>
        /// Text colour extracted from the header image, or 0 when none has been extracted. The
        /// title block receives this value whenever it is filled.
        /// </summary>
        private int _titleColor = 0;
        /// <summary>
        /// Background colour extracted from the header image. 0 marks that no colour has been
        /// extracted, which ColorStatusBar and ResetElements rely on.
        /// </summary>
        private int _gradientColor = 0;
        /// <summary>
        /// Raised while the block chain is being cleared or rebuilt, so Blocks notifications that
        /// arrive meanwhile are ignored. OnPause lowers it.
        /// </summary>
        private bool _areBlocksLoading = false;
        /// <summary>
        /// Id of the ConstraintLayout that holds the chained blocks.
        /// </summary>
        private readonly int _blocksRootId = Resource.Id.blocksRoot;
        /// <summary>
        /// Ids of the block views added to the chain. They are kept so ClearBlocks removes exactly
        /// those views and leaves the layout's own children.
        /// </summary>
        private List<int> blockIndexes = new List<int>();
        /// <summary>
        /// Whether the footer gradient has already been sized to the footer. SetGradientHeight sets
        /// it, and OnLayoutChange and ResetElements clear it.
        /// </summary>
        private bool _isGradientInitialized = false;

        /// <summary>
        /// Header media grid. It is looked up in InitShowMoreImageGrid, so InitPdfCarousel,
        /// ResetAutoplayVideo and OnDestroyView need that method to have run first.
        /// </summary>
        private ShowMoreImageGridLayoutView _album;
        /// <summary>
        /// Gradient over the header. It is shown only for a single media, and InitGradient fixes
        /// its height to 5 dp.
        /// </summary>
        private View _gradient;
        /// <summary>
        /// Gradient behind the footer. Its height follows the footer's measured height through
        /// SetGradientHeight.
        /// </summary>
        private View _footerGradient;
        /// <summary>
        /// Animated loading image. When the layout lacks it, ShowProgressBar and HideProgressBar do
        /// nothing, and the static section visibility they would toggle is left as it is.
        /// </summary>
        private ImageView _progressBar;
        /// <summary>
        /// Layout handed to the autoplay web view and to rich text blocks when they are
        /// initialised.
        /// </summary>
        private RelativeLayout _videoLayout;
        /// <summary>
        /// Root coordinator layout, handed to rich text blocks.
        /// </summary>
        private CoordinatorLayout _mainLayout;

        // Media comment Params
        private ImageView FileImage;
        /// <summary>
        /// Together with FileName and FileImage, this holds the views for the last comment's
        /// attached file. InitComments sets them before BindFileImage loads the icon.
        /// </summary>
        private CardView FileContainer;
        private TextView FileName;

        //Pictures
        private ImageView CommentImage;

        /// <summary>
        /// Layout resource id reported to the base fragment for this screen.
        /// </summary>
        protected override int FragmentId => Resource.Layout.fragment_generic_post_v2;

        /// <summary>
        /// Menu entry this screen reports as selected, resolved from the home entry key.
        /// </summary>
        protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();

        /// <summary>
        /// Reaction bar styling last passed to InitCustomButtons. BindReactions reuses it, so a
        /// rebind keeps either the theme colours or the image colours currently applied.
        /// </summary>
        Color ReactionsTextColor;
        Color ReactionsBackgroundColor;
        bool ReactionStroke;

        /// <summary>
        /// Found in InitCustomButtons. BindReactions returns early while it is null.
        /// </summary>
        ReactionsView _reactionsView;
        /// <summary>
        /// Long-press reaction picker. It is null when no popup is open.
        /// </summary>
        PopupAvailableCustomReactionView _reactionsPopup;
        /// <summary>
        /// Web view that plays the first video inline. Non-null means a video has been built, and
        /// InitAutoplayVideo uses this to avoid building a second one.
        /// </summary>
        VideoEnabledWebView _autoplayVideo;
        /// <summary>
        /// Runs after the base setup. It wires back handling and the view model subscription before
        /// any view is filled.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // A null view stops here, before the back callback and the PropertyChanged
            // subscription are registered.
            if (view == null) return;

            if (Activity is RootActivity activity)
            {
                // Back presses go through the view model's close path, but the callback first
                // checks whether the autoplay video is fullscreen.
                _onBackPressedCallback = new BackPressedCallback(ViewModel, this);
                // The callback is registered against the view lifecycle owner, so the dispatcher
                // removes it when the fragment's view is destroyed.
                activity.OnBackPressedDispatcher.AddCallback(ViewLifecycleOwner, _onBackPressedCallback);
            }

            // The subscription is made after the base setup and before InitLayout, and
            // OnDestroyView removes it.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            // Builds every static section, then any blocks that are already loaded, the reactions
            // and the autoplay video.
            InitLayout(view);
        }

        /// <summary>
        /// Defers to the base implementation unchanged.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        /// <summary>
        /// Back handler that closes the view model, except while the autoplay video is fullscreen.
        /// </summary>
        private class BackPressedCallback : BaseViewModelCloseBackPressedCallback
        {
            /// <summary>
            /// Fragment whose video state the callback reads. It is null after OnDestroy, and from
            /// then on HandleOnBackPressed does nothing.
            /// </summary>
            GenericPostDetailV2Fragment _fragment;
            public BackPressedCallback(PostDetailV2ViewModel vm, GenericPostDetailV2Fragment fragment) : base(vm)
            {
                _fragment = fragment;
            }
            /// <summary>
            /// While the autoplay video is fullscreen, back leaves fullscreen rather than closing
            /// the post.
            /// </summary>
            public override void HandleOnBackPressed()
            {
                if (_fragment != null)
                {
                    if (_fragment.IsAutoplayVideoFullscreen())
                    {
                        ScreenRotationHelper.VideoOrientationChanged(_fragment._autoplayVideo);
                    }
                    else
                    {
                        if (_vm is PostDetailV2ViewModel vm)
                        {
                            // The view model is flagged for closing and rotation is locked again
                            // before the base callback closes it.
                            vm.ShouldCloseViewModel = true;
                            _fragment?.Activity.DisableScreenRotation();
                        }
                        base.HandleOnBackPressed();
                    }
                }
            }

            public override void OnDestroy()
            {
                base.OnDestroy();
                // Drops the fragment reference so the callback does not keep the fragment alive
                // after it is destroyed.
                _fragment = null;
            }
        }

        /// <summary>
        /// Dispatches view model notifications by property name. Every branch compares against a
        /// different name, so one notification runs at most one branch.
        /// </summary>
        void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Blocks can be raised again while InitBlocksLayout or ResetElements is clearing and
            // rebuilding. The flag drops those notifications so the block views are not built
            // twice into the same root.
            if (e.PropertyName == nameof(PostDetailV2ViewModel.Blocks) && !_areBlocksLoading)
            {
                InitBlocksLayout();
            }

            if (e.PropertyName == nameof(PostDetailV2ViewModel.HasTags))
            {
                // Tags are styled only here or in InitDefaultLayout, and InitDefaultLayout does it
                // only when tags already exist.
                InitCategories();
            }

            if (e.PropertyName == nameof(PostDetailV2ViewModel.ShouldDisplayLastComment))
            {
                // Rebuilds the comment section whenever the last-comment flag changes, in either
                // direction.
                InitComments();
            }

            if (e.PropertyName == nameof(PostDetailV2ViewModel.HasDocuments))
            {
                // SetDocsVisibility checks HasDocuments again, so Visible only takes effect while
                // documents exist.
                if (ViewModel.HasDocuments)
                {
                    SetDocsVisibility(ViewStates.Visible);
                }
                else
                {
                    SetDocsVisibility(ViewStates.Gone);
                }
            }

            if (e.PropertyName == nameof(PostDetailV2ViewModel.ShouldUpdateDetailImage))
            {
                if (ViewModel.ShouldUpdateDetailImage)
                {
                    // The app bar is expanded and the scroll view jumped to the top so the new
                    // header media is in view.
                    View.FindViewById<AppBarLayout>(Resource.Id.appBar).SetExpanded(true);
                    View.FindViewById<NestedScrollView>(Resource.Id.scrollView).FullScroll((int)FocusSearchDirection.Up);
                    // The album is rebound before the video. InitAutoplayVideo only builds a video
                    // while _autoplayVideo is null, which ResetElements arranges before a
                    // recommendation is loaded.
                    InitShowMoreImageGrid();
                    InitAutoplayVideo();
                }
                // Writing false clears the request so the next true raises a fresh notification.
                // This write raises PropertyChanged again, and that second pass sees false and
                // skips the refresh.
                ViewModel.ShouldUpdateDetailImage = false;
            }
            if (e.PropertyName == nameof(PostDetailV2ViewModel.ShouldShowMandatoryButton))
            {
                // A mandatory-read post hides the social actions and both recommendation lists.
                // When Visible is requested, each setter still applies its own view model flag.
                SetSocialActionsButtonsVisibility(ViewModel.ShouldShowMandatoryButton ? ViewStates.Gone : ViewStates.Visible);
                SetRecommandationsVisibility(ViewModel.ShouldShowMandatoryButton ? ViewStates.Gone : ViewStates.Visible);
                SetUserRecommandationsVisibility(ViewModel.ShouldShowMandatoryButton ? ViewStates.Gone : ViewStates.Visible);
            }
            if (e.PropertyName == nameof(PostDetailV2ViewModel.SocialActionButtonsViewModel))
            {
                // Reactions can be null on the new social view model. In that case no handler is
                // attached, and BindReactions hides the bar.
                if (ViewModel.SocialActionButtonsViewModel.Reactions != null)
                {
                    // Removing before adding keeps exactly one ReactionsChanged subscription,
                    // however often SocialActionButtonsViewModel is raised or InitCustomButtons
                    // runs.
                    ViewModel.SocialActionButtonsViewModel.Reactions.PropertyChanged -= ReactionsChanged;
                    ViewModel.SocialActionButtonsViewModel.Reactions.PropertyChanged += ReactionsChanged;
                }
                // The buttons are shown again, each still filtered by its own ShouldShow flag.
                SetSocialActionsButtonsVisibility(ViewStates.Visible);
                // Rebinds the reaction bar against the new social view model.
                BindReactions();
            }
        }

        /// <summary>
        /// Builds the inline video for the first video media when the post asks for native
        /// autoplay. Only AutoplayVideoClicked passes forceVideo.
        /// </summary>
        void InitAutoplayVideo(bool forceVideo = false)
        {
            // && binds tighter than ||, so a post opened on its comments never autoplays, even
            // when forced. Audio that is playing blocks autoplay only when forceVideo is false.
            // The clicked path passes forceVideo after pausing the global player.
            if (ViewModel.Navigation.ShowCommentsOnStart || XService.Instance.GlobalPlayerClient.State == AudioSessionState.Playing && !forceVideo)
            {
                // No view is created and the album is left as it is.
                return;
            }
            // The null check makes this idempotent. OnResume, the detail-image change and the
            // autoplay click all call it, and only the first call with a video present builds a
            // web view. ResetAutoplayVideo must null the field before another video can be built.
            if (ViewModel.IsNativeVideoAutoplay && _autoplayVideo == null)
            {
                // Only the first video among the medias autoplays. When the medias hold no video,
                // nothing is created and the placeholder stays as it was.
                EltariaMediaVideoViewModel firstVideo = ViewModel.Medias.Medias.OfType<EltariaMediaVideoViewModel>().Safe().FirstOrDefault();
                if (firstVideo != null)
                {
                    // The placeholder is shown along with the autoplay container, and
                    // ResetAutoplayVideo hides it again.
                    var containerPlaceholder = View.FindViewById<View>(Resource.Id.containerPlaceholder);
                    containerPlaceholder.Visibility = ViewStates.Visible;
                    // The video's infos are configured on the view model before it is handed to
                    // the web view.
                    firstVideo.ConfigureVideoInfos();
                    // Created in code with the fragment's context. ResetAutoplayVideo is the one
                    // place that removes and disposes it.
                    _autoplayVideo = new VideoEnabledWebView(Context);
                    var containerAutoplay = View.FindViewById<RelativeLayout>(Resource.Id.containerAutoplay);
                    containerAutoplay.Visibility = ViewStates.Visible;
                    // Added so it fills the autoplay container in both directions.
                    containerAutoplay.AddView(_autoplayVideo, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    var progressBar = View.FindViewById<RelativeLayout>(Resource.Id.containerAutoplay);
                    _autoplayVideo.InitVideoWebView(_videoLayout, progressBar, this);
                    // Only the first embedded media player of the post is consulted, and only for
                    // its provider format.
                    var player = ViewModel?.ThePostMoblock?.Post?.EmbedMediaPlayers?.Safe().FirstOrDefault();
                    // 0 is the format used when the post has no embedded media player.
                    EmbedMediaPlayerFormatSdo format = 0;
                    if (player != null)
                    {
                        // The null-conditional chain makes the result nullable, and ?? 0 turns a
                        // missing value back into the default format.
                        format = ViewModel?.ThePostMoblock?.Post?.EmbedMediaPlayers?.Safe().FirstOrDefault().ProviderFormat ?? 0;
                    }
                    // VideoReadDone is the handler given for the read event. It runs the view
                    // model's read receipt command.
                    _autoplayVideo.SetDataVideo(firstVideo, progressBar, VideoReadDone, null, format);
                    // The target binding is used on its own to push the autoplay URL into the web
                    // view, without a binding set.
                    UrlVideoEnabledWebViewTargetBinding binding = new UrlVideoEnabledWebViewTargetBinding(_autoplayVideo);
                    binding.SetValue(ViewModel.AutoPlayVideoUrl);
                    // The web view background is black, whatever the theme.
                    _autoplayVideo.SetBackgroundColor(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Android.Resource.Color.Black)));
                    // Rotation is allowed only while this video exists, and ResetAutoplayVideo
                    // locks it again.
                    Activity.AllowScreenRotation(_autoplayVideo);
                }
            }
        }

        /// <summary>
        /// The album is shown again first so the header is not left empty. The web view is
        /// detached, cleared, sent to a blank page and disposed before the field is nulled, which
        /// lets InitAutoplayVideo create a fresh one.
        /// </summary>
        void ResetAutoplayVideo()
        {
            // This line runs whether or not a video exists, so a reset always shows the album
            // again.
            _album.Visibility = ViewStates.Visible;
            if (_autoplayVideo != null)
            {
                var containerAutoplay = View.FindViewById<RelativeLayout>(Resource.Id.containerAutoplay);
                containerAutoplay.RemoveView(_autoplayVideo);
                _autoplayVideo.ClearAll();
                _autoplayVideo.LoadUrl("about:blank");
                _autoplayVideo.Dispose();
                _autoplayVideo = null;
                var containerPlaceholder = View.FindViewById<View>(Resource.Id.containerPlaceholder);
                containerPlaceholder.Visibility = ViewStates.Gone;
                // Rotation was allowed only for the video, so it is locked again once the video is
                // gone.
                Activity.DisableScreenRotation();
            }
        }

        /// <summary>
        /// Order matters here. The two layouts are found before the blocks that receive them are
        /// built, InitDefaultLayout finds the album and gradients used by later steps, and the
        /// progress bar exists before InitBlocksLayout toggles it.
        /// </summary>
        void InitLayout(View view)
        {
            (Activity as RootActivity).SetSupportActionBarTitle(string.Empty);
            // Publishes a back-from-share message carrying this fragment through the app
            // messenger.
            EltariaMvxMessenger.Instance.Publish(new MvxBackFromShareMessage(this));
            // The app bar keeps the theme's view background. SetColors recolours other views and
            // leaves the app bar alone.
            View.FindViewById<AppBarLayout>(Resource.Id.appBar).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            _videoLayout = View.FindViewById<RelativeLayout>(Resource.Id.videoLayout);
            _mainLayout = View.FindViewById<CoordinatorLayout>(Resource.Id.mainLayout);
            InitDefaultLayout(view);
            // The progress bar is set up before the blocks so that ShowProgressBar can hide the
            // static sections until loading ends.
            InitProgressBar();
            // Blocks that were already loaded before the view existed are built here. Later
            // changes come through PropertyChanged.
            if (ViewModel != null && ViewModel.Blocks.Safe().Count > 0)
            {
                InitBlocksLayout();
            }
            // Reactions are bound here only when they already exist. Otherwise the
            // SocialActionButtonsViewModel notification binds them later.
            if (ViewModel != null && ViewModel.SocialActionButtonsViewModel.Reactions != null)
            {
                BindReactions();
            }
            // Tries autoplay. It returns early when the post opened on its comments or audio is
            // playing.
            InitAutoplayVideo();
        }

        void InitProgressBar()
        {
            _progressBar = View.FindViewById<ImageView>(Resource.Id.progressBar);
            if (_progressBar != null)
            {
                // The loading image is an animated drawable loaded through Glide. Dark mode uses
                // the black variant and light mode the white one.
                int resourceId = Resource.Drawable.progressBarWhite;
                if (ThemeService.Instance.UseDarkMode)
                {
                    resourceId = Resource.Drawable.progressBarBlack;
                }
                Glide.With(Context).Load(resourceId).Into(_progressBar);
                // Shown right away, which also hides the static sections until HideProgressBar
                // runs.
                ShowProgressBar();
            }
        }

        /// <summary>
        /// Blocks are stacked in a vertical chain inside the blocks root. Each block's top is tied
        /// to the previous block's bottom, and the first one to the parent top. The whole chain is
        /// rebuilt from scratch on every call.
        /// </summary>
        void InitBlocksLayout()
        {
            // Re-entry guard. ViewModel_PropertyChanged and ResetElements also rely on this flag.
            if (_areBlocksLoading)
            {
                return;
            }
            // The static sections stay hidden during the rebuild and come back through
            // HideProgressBar at the end.
            ShowProgressBar();
            // The title block lives in the layout rather than in the chain. It is hidden here and
            // shown again only if a Title block is present.
            TitleBlock titleBlock = View.FindViewById<TitleBlock>(Resource.Id.titleBlock);
            titleBlock.Visibility = ViewStates.Gone;
            _areBlocksLoading = true;
            ClearBlocks();
            int lastChild = 0;
            // Blocks keep the view model's order, which becomes the top-to-bottom order on screen.
            // For example, Title, Summary, RichText puts Summary under the parent top and RichText
            // under Summary, while the title shows in its fixed slot.
            foreach (var block in ViewModel.Blocks)
            {
                // For a Title block, this call fills and shows the layout's title block as a side
                // effect.
                View control = GetBlockFromType(block);
                // The title block is returned but never added to the chain, so the next block
                // anchors to the last added block instead. Unknown block types return null and are
                // skipped.
                if (control != null && !(control is TitleBlock))
                {
                    SetBlockConstraints(control, lastChild);
                    // The chain is tracked by view id, so every added block needs an id its
                    // successor can connect to.
                    lastChild = control.Id;
                    // Adding view to a list to know what block to clean later
                    blockIndexes.Add(control.Id);
                }
            }
            // The more-references button is pinned below the last block. With no chained block,
            // lastChild stays 0 and its existing constraint is left unchanged.
            SetLastBlockConstraints(lastChild);
            // The footer gradient is sized once the chain is built. It is not resized again until
            // its flag is cleared.
            SetGradientHeight();
            // The flag is lowered before HideProgressBar, so a Blocks notification after this
            // point triggers a full rebuild.
            _areBlocksLoading = false;
            HideProgressBar();
        }

        /// <summary>
        /// Translation blocks are matched by view model type before the block type switch, so their
        /// Type value is never consulted.
        /// </summary>
        View GetBlockFromType(PostDetailBlockViewModel block)
        {
            if (block is PostDetailTranslationBlockViewModel translatableBlock)
            {
                // Created without layout attributes. Its content comes only from InitValues.
                TranslateBlock translateblock = new TranslateBlock(Context, null);
                translateblock.InitValues(translatableBlock);
                return translateblock;
            }
            switch (block.Type)
            {
                case EltariaPostDetailBlockTypeSdo.Title:
                    // No new title view is created. The layout's existing view is filled with the
                    // current _titleColor, which stays 0 until an image colour is extracted.
                    TitleBlock titleBlock = View.FindViewById<TitleBlock>(Resource.Id.titleBlock);
                    titleBlock.InitValues(block.Block as EltariaPostDetailTitleBlockSdo, _titleColor);
                    titleBlock.Visibility = ViewStates.Visible;
                    SetGradientHeight();
                    return titleBlock;
                case EltariaPostDetailBlockTypeSdo.Summary:
                    SummaryBlock summaryBlock = new SummaryBlock(Context);
                    var summarySdo = block.Block as EltariaPostDetailSummaryBlockSdo;
                    // The null-conditional lets a missing summary payload reach InitValues as
                    // null.
                    summaryBlock.InitValues(summarySdo?.Summary);
                    return summaryBlock;
                case EltariaPostDetailBlockTypeSdo.Quote:
                    QuoteBlock quoteBlock = new QuoteBlock(Context);
                    quoteBlock.InitValues(block, ViewModel);
                    return quoteBlock;
                case EltariaPostDetailBlockTypeSdo.RichText:
                    RichTextBlock richTextBlock = new RichTextBlock(Context);
                    // Rich text blocks also receive both layouts and the fragment. No other block
                    // is given them.
                    richTextBlock.InitValues(block, ViewModel, _mainLayout, _videoLayout, this);
                    return richTextBlock;
                case EltariaPostDetailBlockTypeSdo.Idea:
                    IdeaBlock ideaBlock = new IdeaBlock(Context);
                    ideaBlock.InitValues(block, ViewModel);
                    return ideaBlock;
                case EltariaPostDetailBlockTypeSdo.Retweet:
                    RetweetBlock retweetBlock = new RetweetBlock(Context);
                    var retweetSdo = block.Block as EltariaPostDetailRetweetBlockSdo;
                    retweetBlock.InitValues(retweetSdo?.Retweet);
                    return retweetBlock;
                case EltariaPostDetailBlockTypeSdo.LinkedInReshare:
                    ReshareBlock reshareBlock = new ReshareBlock(Context);
                    var reshareSdo = block.Block as EltariaPostDetailLinkedInReshareBlockSdo;
                    // Reshare blocks also receive the post's social network.
                    reshareBlock.InitValues(reshareSdo.Reshare, ViewModel.ThePostMoblock.Post.SocialNetwork());
                    return reshareBlock;
                case EltariaPostDetailBlockTypeSdo.TwitterCard:
                    TwitterCardBlock tweetBlock = new TwitterCardBlock(Context);
                    var twitterCardSdo = block.Block as EltariaPostDetailTwitterCardBlockSdo;
                    tweetBlock.InitValues(twitterCardSdo);
                    return tweetBlock;
            }
            return null;
        }

        /// <summary>
        /// Only dynamically added blocks are removed. The layout's own children, including the
        /// title block, stay in place.
        /// </summary>
        void ClearBlocks()
        {
            // The root is looked up again on each call rather than cached.
            ConstraintLayout root = View.FindViewById<ConstraintLayout>(_blocksRootId);
            foreach (var blockId in blockIndexes)
            {
                // Each stored id is looked up inside the root and that view is removed.
                root.RemoveView(root.FindViewById(blockId));
            }
            // The id list is emptied so the next build starts a fresh record.
            blockIndexes.Clear();
        }

        /// <summary>
        /// Adds the block to the root and connects it. Start and end go to the parent with 12 dp
        /// margins, and the top goes either to the parent or to the previous block's bottom.
        /// </summary>
        void SetBlockConstraints(View control, int lastChildId)
        {
            ConstraintLayout root = View.FindViewById<ConstraintLayout>(_blocksRootId);
            // A width of 0 in a ConstraintLayout means match constraints, so the block stretches
            // between the start and end connections below.
            root.AddView(control, 0, ConstraintLayout.LayoutParams.WrapContent);

            ConstraintSet set = new ConstraintSet();
            // Clone copies the constraints of every current child. ApplyTo then rewrites the whole
            // root, so building the set from scratch would drop the other children's constraints.
            set.Clone(root);

            set.Connect(control.Id, ConstraintSet.Start, ConstraintLayout.LayoutParams.ParentId, ConstraintSet.Start);
            set.Connect(control.Id, ConstraintSet.End, ConstraintLayout.LayoutParams.ParentId, ConstraintSet.End);
            // 12 dp converted to pixels, for example 12 × 2.625 = 31.5, truncated to 31 px on a
            // 2.625 density screen.
            set.SetMargin(control.Id, ConstraintSet.Start, (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 12, Context.Resources.DisplayMetrics));
            set.SetMargin(control.Id, ConstraintSet.End, (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 12, Context.Resources.DisplayMetrics));

            // 0 means no previous block, which is the value InitBlocksLayout starts with.
            if (lastChildId == 0)
            {
                set.Connect(control.Id, ConstraintSet.Top, ConstraintLayout.LayoutParams.ParentId, ConstraintSet.Top);
            }
            else
            {
                set.Connect(control.Id, ConstraintSet.Top, lastChildId, ConstraintSet.Bottom);
            }
            // Applies the cloned set, with the new connections added, to every child of the root.
            set.ApplyTo(root);
            // Both the root and the block are invalidated so they redraw with the new constraints.
            root.Invalidate();
            control.Invalidate();
        }

        /// <summary>
        /// Called once after the chain is built, so the button follows whichever block ended up
        /// last.
        /// </summary>
        void SetLastBlockConstraints(int lastChild)
        {
            if (lastChild != 0)
            {
                ConstraintLayout root = View.FindViewById<ConstraintLayout>(_blocksRootId);
                ConstraintSet set = new ConstraintSet();
                set.Clone(root);
                // Only the button's top connection changes. Its other constraints come from the
                // clone.
                set.Connect(Resource.Id.moreReferencesButton, ConstraintSet.Top, lastChild, ConstraintSet.Bottom);
                set.ApplyTo(root);
            }
        }

        /// <summary>
        /// Initializes static layout (non blocks).
        /// </summary>
        void InitDefaultLayout(View view)
        {
            // The author line uses the shared text style at size 15, and the date uses the
            // date-time style.
            this.View.FindViewById<TextView>(Resource.Id.txtBy).FormatViewText(TypefaceStyle.Normal, 15);
            this.View.FindViewById<TextView>(Resource.Id.txtFullname).FormatViewText(TypefaceStyle.Normal, 15);
            this.View.FindViewById<TextView>(Resource.Id.txtDateTime).FormatViewTextDateTime();
            this._gradient = view.FindViewById(Resource.Id.gradient);
            _footerGradient = view.FindViewById(Resource.Id.footerGradient);
            var constraintLayout = this.View.FindViewById(Resource.Id.footerLayout);
            // Removed before adding so repeated layout setup registers the fragment as a layout
            // listener only once.
            constraintLayout.RemoveOnLayoutChangeListener(this);
            constraintLayout.AddOnLayoutChangeListener(this);
            // Categories are styled now only if tags are already known. Otherwise the HasTags
            // notification does it.
            if (ViewModel != null && ViewModel.HasTags)
            {
                InitCategories();
            }
            this.View.FindViewById<TextView>(Resource.Id.txtDocsLabel).FormatViewText(TypefaceStyle.Bold, 20);
            // Campaign styling is applied once, here. No notification handler calls InitCampaign
            // again.
            if (ViewModel != null && ViewModel.ShouldDisplayCampaign)
            {
                InitCampaign();
            }
            // Comments are set up whatever the post holds, and InitComments itself chooses between
            // the last-comment and empty layouts.
            InitComments();
            InitRecommendations();
            // Buttons start in theme colours with a stroke. SetColors repaints them without a
            // stroke once an image colour is extracted.
            InitCustomButtons(ThemeService.Instance.ButtonsColor.ToAndroidColor(), ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor(), true);
            InitMustReadButton(view);
            InitScrollView();
            // The album has to be found before InitPdfCarousel, which can hide it.
            InitShowMoreImageGrid();
            InitShareScheduled();
            InitPdfCarousel();

            this.View.FindViewById<TextView>(Resource.Id.moreReferencesButton).FormatViewText(TypefaceStyle.Normal, 15);
            var moreInfoButton = View.FindViewById<ImageButton>(Resource.Id.actionButton);
            // Removing the handler before adding it keeps a single click handler on the more
            // button.
            moreInfoButton.Click -= OnMoreButtonClick;
            moreInfoButton.Click += OnMoreButtonClick;
        }

        private void InitPdfCarousel()
        {
            // Nothing is set up unless the post includes native PDFs.
            if (ViewModel.ThePostMoblock.IsPdfNativeIncluded)
            {
                var textIndicator = View.FindViewById<TextView>(Resource.Id.pdfIndicator);
                var pdfRecyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.pdfRecyclerView);

                // Each cell uses the media_pdf_cell binding, which paints the card in the view
                // background colour.
                pdfRecyclerView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBinding());
                pdfRecyclerView.AddItemDecoration(new LinePagerIndicatorDecoration(false));

                // The snap helper makes the carousel advance one page per fling.
                PagerSnapHelper snapHelper = new PagerSnapHelper();
                snapHelper.AttachToRecyclerView(pdfRecyclerView);

                // Several PDFs show the paged carousel with its indicator and hide the header
                // album and both gradients. A single PDF hides the carousel and leaves the album
                // in charge.
                if (ViewModel.ThePostMoblock.MediasPdf.Count > 1)
                {
                    ThemeHelper.FormatPdfIndicator(textIndicator);
                    textIndicator.Visibility = ViewStates.Visible;
                    _album.Visibility = ViewStates.Gone;
                    _gradient.Visibility = ViewStates.Gone;
                    _footerGradient.Visibility = ViewStates.Gone;
                }
                else
                {
                    textIndicator.Visibility = ViewStates.Gone;
                    pdfRecyclerView.Visibility = ViewStates.Gone;
                }
                // Every item click opens the media detail, whichever PDF was tapped.
                pdfRecyclerView.ItemClick = RecyclerViewItemClicked;
            }
        }

        /// <summary>
        /// Styles the share button only. No click handler is attached here.
        /// </summary>
        void InitShareScheduled()
        {
            RelativeLayout shareButtonLayout = View.FindViewById<RelativeLayout>(Resource.Id.shareButtonLayout);
            ImageView shareIcon = View.FindViewById<ImageView>(Resource.Id.shareIcon);
            TextView shareLabel = View.FindViewById<TextView>(Resource.Id.shareLabel);
            shareLabel.FormatViewText(TypefaceStyle.Normal, 15);

            shareLabel.SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
            shareIcon.SetColorFilter(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
            // The background is rounded with radius 30 in the buttons colour.
            shareButtonLayout.Background = ThemeHelper.GetRadiusCornerDrawable(ThemeService.Instance.ButtonsColor.ToAndroidColor(), 30);
        }

        void InitRecommendations()
        {
            // Section titles use the shared formatter in bold at size 20.
            View.FindViewById<TextView>(Resource.Id.txtRecoTitle).FormatViewText(TypefaceStyle.Bold, 20);
            MvxRecyclerView recyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.recyclerView);
            // Post recommendations use their own adapter, with binding sets for both the image and
            // the no-image cell layouts.
            recyclerView.Adapter = new PostDetailRecommendationsAdapter(BindingContext as IMvxAndroidBindingContext, GetPostRecommendationsStaticBinding());
            recyclerView.Adapter.ItemClick = RecommendationsItemClick;
            // Adds a right-hand spacing of 16 after each item.
            recyclerView.AddItemDecoration(new RightSpaceItemDecoration(16));

            View.FindViewById<TextView>(Resource.Id.userRecoTitle).FormatViewText(TypefaceStyle.Bold, 20);
            MvxRecyclerView userRecommendationsList = View.FindViewById<MvxRecyclerView>(Resource.Id.userRecommendationsList);
            // Same-author recommendations use the generic static adapter.
            userRecommendationsList.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetPostUserRecommendationsStaticBinding());
            userRecommendationsList.Adapter.ItemClick = UserRecommendationsItemClick;
        }

        /// <summary>
        /// Maps each cell layout id to the styling applied to that cell's views. Here only the PDF
        /// cell's card is coloured.
        /// </summary>
        static IDictionary<int, StaticBindingSet> GetStaticBinding()
        {
            var bindingDictionary = new Dictionary<int, StaticBindingSet>();
            var itemsBinding = new StaticBindingSet();
            itemsBinding.Bind<CardView>(Resource.Id.cardView).Do(cardView =>
            {
                cardView.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            });
            bindingDictionary.Add(Resource.Layout.media_pdf_cell, itemsBinding);
            return bindingDictionary;
        }

        /// <summary>
        /// Styling for same-author cells: the card colour, a bold subtitle, a regular title, and a
        /// black button label on translucent white.
        /// </summary>
        static IDictionary<int, StaticBindingSet> GetPostUserRecommendationsStaticBinding()
        {
            var bindingDictionary = new Dictionary<int, StaticBindingSet>();
            var itemsBinding = new StaticBindingSet();

            itemsBinding.Bind<CardView>(Resource.Id.sameAuthorCardView).
            Do(cardView =>
            {
                cardView.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            });

            itemsBinding.Bind<TextView>(Resource.Id.txtSubtitle).Do(view =>
            {
                ThemeHelper.FormatViewText(view, TypefaceStyle.Bold, 15);
            });

            itemsBinding.Bind<TextView>(Resource.Id.txtTitle).Do(view =>
            {
                ThemeHelper.FormatViewText(view, TypefaceStyle.Normal, 15);
            });

            itemsBinding.Bind<TextView>(Resource.Id.viewPostTextView).Do(view =>
            {
                ThemeHelper.FormatViewText(view, TypefaceStyle.Normal, 14);
                view.SetTextColor(Color.Black);
                // The label background is white with its alpha adjusted by 0.7, rounded with
                // radius 8.
                view.Background = ThemeHelper.GetRadiusCornerDrawable(ImageHelper.AdjustAlpha(Color.White, 0.7f), 8);
            });

            bindingDictionary.Add(Resource.Layout.SameAuthorPostItem, itemsBinding);
            return bindingDictionary;
        }

        /// <summary>
        /// Recommendation cells come in two layouts, so both binding sets are registered, each
        /// under its own layout id.
        /// </summary>
        static IDictionary<int, StaticBindingSet> GetPostRecommendationsStaticBinding()
        {
            var bindingDictionary = new Dictionary<int, StaticBindingSet>();
            AddPostRecommendedDefaultStaticBindingSet(bindingDictionary);
            AddPostRecommendedNoImageStaticBindingSet(bindingDictionary);
            return bindingDictionary;
        }

        /// <summary>
        /// Uses the same text sizes as the no-image variant. The two sets differ only in view ids.
        /// </summary>
        static void AddPostRecommendedDefaultStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var itemsBinding = new StaticBindingSet();

            itemsBinding.Bind<CardView>(Resource.Id.postRecommendedCardView).Do(cardView =>
            {
                cardView.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            });

            itemsBinding.Bind<TextView>(Resource.Id.postRecommendedDate).Do(view =>
            {
                ThemeHelper.FormatViewTextDateTime(view);
            });

            itemsBinding.Bind<TextView>(Resource.Id.postRecommendedCategory).Do(view =>
            {
                ThemeHelper.FormatViewText(view, TypefaceStyle.Normal, 10);
            });

            itemsBinding.Bind<TextView>(Resource.Id.postRecommendedTitle).Do(view =>
            {
                ThemeHelper.FormatViewText(view, TypefaceStyle.Bold, 18);
            });

            itemsBinding.Bind<TextView>(Resource.Id.postRecommendedText).Do(view =>
            {
                ThemeHelper.FormatViewText(view, TypefaceStyle.Normal, 12);
            });

            staticBindingSetDictionary.Add(Resource.Layout.PostRecommendedItem, itemsBinding);
        }

        /// <summary>
        /// Mirror of the default set, for cells without an image.
        /// </summary>
        static void AddPostRecommendedNoImageStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var itemsBinding = new StaticBindingSet();

            itemsBinding.Bind<CardView>(Resource.Id.postRecommendedNoImageCardView).Do(cardView =>
            {
                cardView.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            });

            itemsBinding.Bind<TextView>(Resource.Id.postRecommendedNoImageDate).Do(view =>
            {
                ThemeHelper.FormatViewTextDateTime(view);
            });

            itemsBinding.Bind<TextView>(Resource.Id.postRecommendedNoImageCategory).Do(view =>
            {
                ThemeHelper.FormatViewText(view, TypefaceStyle.Normal, 10);
            });

            itemsBinding.Bind<TextView>(Resource.Id.postRecommendedNoImageTitle).Do(view =>
            {
                ThemeHelper.FormatViewText(view, TypefaceStyle.Bold, 18);
            });

            itemsBinding.Bind<TextView>(Resource.Id.postRecommendedNoImageText).Do(view =>
            {
                ThemeHelper.FormatViewText(view, TypefaceStyle.Normal, 12);
            });

            staticBindingSetDictionary.Add(Resource.Layout.PostRecommendedNoImageItem, itemsBinding);
        }

        /// <summary>
        /// Colours the footer area and the campaign image from the campaign's type and header
        /// colour.
        /// </summary>
        void InitCampaign()
        {
            if (ViewModel.ThePostMoblock.Post?.Campaign != null)
            {
                TileFormatHelpers.GetCampaignLayout(View.FindViewById<View>(Resource.Id.footerModifiedBounds), ViewModel.ThePostMoblock.Post.Campaign.Type, ViewModel.ThePostMoblock.Post.Campaign.ColorHeader);
                ImageView campaignImage = View.FindViewById<ImageView>(Resource.Id.campaignImageLayout);

                Color disabledColor = TileFormatHelpers.GetCampaignColor(ViewModel.ThePostMoblock.Post.Campaign.Type, ViewModel.ThePostMoblock.Post.Campaign.ColorHeader);
                // SrcIn keeps the image's shape and replaces its colour with the campaign colour.
                campaignImage.SetColorFilter(disabledColor, PorterDuff.Mode.SrcIn);
            }
        }

        /// <summary>
        /// Styles the categories header and list and routes item taps to TagElementItemClick. The
        /// list's adapter is dereferenced here, so it must already exist.
        /// </summary>
        void InitCategories()
        {
            this.View.FindViewById<TextView>(Resource.Id.txtCategory).FormatViewText(TypefaceStyle.Bold, 20);
            var categoriesLayout = View.FindViewById<MvxRecyclerView>(Resource.Id.categoriesLayout);
            // Adds a grid decoration with spacing 10 on each call.
            categoriesLayout.AddItemDecoration(new GridSpaceItemDecoration(10));
            categoriesLayout.Adapter.ItemClick = TagElementItemClick;
        }

        /**
         * Comments block
         */
        void InitComments()
        {
            // Notifications can arrive after the view is gone. This check stops InitComments from
            // touching a null view.
            if (View == null) return;
            var header = View.FindViewById<TextView>(Resource.Id.headerCommentsTextView);
            header.FormatViewText(TypefaceStyle.Bold, 20);

            // The section is made visible first. SetCommentsVisibility then decides each view from
            // ShouldShowCommentButton and ShouldDisplayLastComment.
            SetCommentsVisibility(ViewStates.Visible);

            if (ViewModel.ShouldDisplayLastComment)
            {
                // The header text switches between the comments label and the no-comments label.
                header.Text = PostDetail.TxtCommentsLabel;

                //Username
                var lastCommentUsername = View.FindViewById<TextView>(Resource.Id.lastCommentUsernameTextView);
                lastCommentUsername.FormatViewText(TypefaceStyle.Normal, 14);
                lastCommentUsername.SetTextColor(ThemeService.Instance.ChatIncomingUserNameForegroundColor.ToAndroidColor());

                //CommentDate
                var lastCommentDate = View.FindViewById<TextView>(Resource.Id.lastCommentDateTextView);
                lastCommentDate.FormatViewTextDateTime();
                // Adds 30 pixels of top padding, which does not scale with density.
                lastCommentDate.SetPadding(0, 30, 0, 0);

                //Background Color
                var itemPostCommentLastCommentBorder = View.FindViewById<View>(Resource.Id.itemPostCommentLastCommentBorder);
                if (itemPostCommentLastCommentBorder != null)
                {
                    itemPostCommentLastCommentBorder.SetBackgroundColor(ThemeService.Instance.ChatIncomingMessageBackgroundColor.ToAndroidColor());
                }

                //LastCommentTextView
                var lastCommentTextView = View.FindViewById<TextView>(Resource.Id.lastCommentTextView);
                lastCommentTextView.FormatViewText(TypefaceStyle.Normal, 15);
                if (lastCommentTextView != null && ViewModel.LastComment != null)
                {
                    if (!string.IsNullOrWhiteSpace(ViewModel.LastComment.Message))
                    {
                        lastCommentTextView.Visibility = ViewStates.Visible;
                        var commentMentionHelper = new CommentMentionHelper();

                        // Mentions are rendered as links only when the message parses. Otherwise
                        // the raw text is shown.
                        if (commentMentionHelper.MentionParser.TryParseText(ViewModel.LastComment.Message, out var result))
                        {
                            var formatedComment = commentMentionHelper.HandleMentionParsingResult(result);
                            lastCommentTextView.SetText(formatedComment, TextView.BufferType.Spannable);
                            lastCommentTextView.MovementMethod = LinkMovementMethod.Instance;
                        }
                        else
                        {
                            lastCommentTextView.Text = ViewModel.LastComment.Message;
                        }
                    }
                    else
                    {
                        lastCommentTextView.Visibility = ViewStates.Gone;
                    }
                    // The last comment's reactions are shown read-only, with the add-reaction
                    // button hidden.
                    if (ViewModel.LastComment.Reactions != null)
                    {
                        var lastCommentReactionsView = View.FindViewById<ReactionsView>(Resource.Id.lastCommentReactionsView);
                        if (lastCommentReactionsView != null)
                        {
                            lastCommentReactionsView.SetDefaultStyle();
                            lastCommentReactionsView.BindReactions(ViewModel.LastComment.Reactions);
                            lastCommentReactionsView.ShouldDisplayAddReactionButton(false);
                        }
                    }

                    //Images
                    CommentImage = View.FindViewById<ImageView>(Resource.Id.commentImage);
                    // Only the first image is shown. The others are counted in the +N badge.
                    var image = ViewModel.LastComment.Images?.FirstOrDefault();
                    // An image takes precedence over a file. A comment with neither hides both
                    // media cards.
                    if (image != null)
                    {
                        View.FindViewById<CardView>(Resource.Id.fileMediaLayout).Visibility = ViewStates.Gone;
                        View.FindViewById<CardView>(Resource.Id.commentImageCardView).Visibility = ViewStates.Visible;

                        try
                        {
                            // Any earlier Glide load into this view is cleared before a new one
                            // starts.
                            Glide.With(CommentImage).Clear(CommentImage);
                            // A Uri image is treated as a local file and a string as a remote URL.
                            // Any other type loads nothing, but the badge is still updated.
                            if (ViewModel.LastComment.Images?.FirstOrDefault().Image is Android.Net.Uri uri)
                            {
                                // A missing size becomes 0, which makes BindLocalImage fall back
                                // to an HD ratio.
                                int width = ViewModel.LastComment.Images?.FirstOrDefault().MediaDescription.Attributes.Width ?? 0;
                                int height = ViewModel.LastComment.Images?.FirstOrDefault().MediaDescription.Attributes.Height ?? 0;

                                BindLocalImage(width, height, uri);
                            }
                            else if (ViewModel.LastComment.Images?.FirstOrDefault().Image is string url)
                            {
                                long realWidth = ViewModel.LastComment.Images?.FirstOrDefault().MediaDescription.Attributes.Width ?? 0;
                                long realHeight = ViewModel.LastComment.Images?.FirstOrDefault().MediaDescription.Attributes.Height ?? 0;

                                BindEltariaMedia(realWidth, realHeight, url);
                            }

                            if (ViewModel.LastComment?.Images?.Count > 1)
                            {
                                TextView moreComments = View.FindViewById<TextView>(Resource.Id.showMoreImageTextView);
                                moreComments.FormatViewText(TypefaceStyle.Normal, 15);
                                moreComments.SetTextColor(Color.White);
                                GradientDrawable shape = new GradientDrawable();
                                // The badge uses the opacity70black colour resource, with 15 px
                                // corners.
                                shape.SetColor(new Color(ContextCompat.GetColor(Context, Resource.Color.opacity70black)));
                                shape.SetCornerRadius(15f);
                                moreComments.Background = shape;
                                // Counts the images beyond the one shown, for example 4 images
                                // gives "+3".
                                moreComments.Text = "+" + (ViewModel.LastComment?.Images?.Count - 1);
                                moreComments.Visibility = ViewStates.Visible;
                            }
                            else
                            {
                                View.FindViewById<TextView>(Resource.Id.showMoreImageTextView).Visibility = ViewStates.Gone;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Failures while loading are logged and do not stop the rest of the
                            // section.
                            AppLogger.Instance.TrackException(ex);
                        }
                    }
                    else if (ViewModel.LastComment.FileInfos != null)
                    {
                        View.FindViewById<CardView>(Resource.Id.commentImageCardView).Visibility = ViewStates.Gone;
                        View.FindViewById<CardView>(Resource.Id.fileMediaLayout).Visibility = ViewStates.Visible;

                        {
                            FileContainer = View.FindViewById<CardView>(Resource.Id.fileMediaLayout);
                            FileName = View.FindViewById<TextView>(Resource.Id.txtFileName);
                            FileImage = View.FindViewById<ImageView>(Resource.Id.fileImage);
                            // The file name is taken straight from the file infos.
                            FileName.Text = ViewModel.LastComment.FileInfos?.Filename;


                            // The icon is chosen from the file's extension.
                            BindFileImage(ViewModel.LastComment);
                        }
                        // The card and name colours follow the theme.
                        FileContainer.Visibility = ViewStates.Visible;
                        FileContainer.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
                        FileName.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
                    }
                    else
                    {
                        View.FindViewById<CardView>(Resource.Id.fileMediaLayout).Visibility = ViewStates.Gone;
                        View.FindViewById<CardView>(Resource.Id.commentImageCardView).Visibility = ViewStates.Gone;
                    }
                }
            }
            else
            {
                // With no last comment, only the header text and the not-connected message are
                // styled.
                header.Text = PostDetail.TxtNoCommentsLabel;
                this.View.FindViewById<TextView>(Resource.Id.notConnectedMessageTextView).FormatViewText(TypefaceStyle.Normal, 15);
            }
            // The quick comment button and the be-the-first link are styled in both cases.
            FormatCommentButton(this.View.FindViewById<Button>(Resource.Id.commentQuickButton));
            this.View.FindViewById<TextView>(Resource.Id.txtBeTheFirst).FormatViewLink();
        }

        /// <summary>
        /// Pads and styles the comment button in pixels scaled by the truncated density.
        /// </summary>
        void FormatCommentButton(Android.Widget.Button button)
        {
            button.SetAllCaps(false);
            // Density is truncated to an integer, for example 2.625 becomes 2, so the 16 dp left
            // padding becomes 32 px.
            int formatDensity = (int)AndroidService.Instance.DisplayMetrics.Density;
            // Leaves an 8 dp gap between the icon and the label, using the truncated density.
            button.CompoundDrawablePadding = 8 * formatDensity;
            // Padding is 16 dp left, 4 dp top, 24 dp right and 4 dp bottom. At density 3 this
            // gives 48, 12, 72 and 12 px.
            button.SetPadding(16 * formatDensity, 4 * formatDensity, 24 * formatDensity, 4 * formatDensity);
            ThemeHelper.FormatViewButtonRoundedWithDrawable(button, string.Empty, string.Empty);
            // The label is set after the helper runs, so this text is what shows.
            button.Text = PostDetail.TxtCommentButtonLabel;
        }

        /// <summary>
        /// Binds the header media. One media gets the colour listener and the single-image layout,
        /// several medias get the multi-image layout, and none hides the album and gradients.
        /// </summary>
        void InitShowMoreImageGrid()
        {
            if (this.View != null)
            {
                _album = View.FindViewById<ShowMoreImageGridLayoutView>(Resource.Id.album);
                // The previous listener is dropped first, so a multi-media post never recolours
                // the screen from an earlier post's listener.
                _album.Listener = null;
                if (ViewModel != null && _album != null)
                {
                    if (ViewModel.Medias != null)
                    {
                        if (ViewModel.Medias.Medias.Safe().Any())
                        {
                            // Only a single media drives the screen colours. The Glide listener
                            // reads its bitmap and passes the extracted colours to SetColors.
                            if (ViewModel.Medias.Medias.Count == 1)
                            {
                                // The listener is attached before BindMedias so it is in place
                                // when the image load starts.
                                SetGlideRequestListener();
                                SetOneImageVisibility();
                            }
                            else
                            {
                                SetMultiImageVisibility();
                            }
                            // The album is shown for any non-empty media list, even though
                            // InitPdfCarousel may hide it afterwards when there are several PDFs.
                            _album.Visibility = ViewStates.Visible;
                            // The post is assigned before BindMedias.
                            _album.PostMoblockVm = ViewModel.ThePostMoblock;
                            if (ViewModel?.ThePostMoblock?.IsNativePodcast == true)
                            {
                                // Podcasts use the fixed-square podcast display instead of the
                                // post display mode.
                                InitAlbumForPodcast();
                            }
                            else
                            {
                                _album.DisplayMode = ShowMoreImageGridLayoutView.DisplayModeType.GenericPostDetailV2;
                                // Read events from the album's own video run the same read receipt
                                // handler as the autoplay video.
                                _album.VideoReadDone -= VideoReadDone;
                                _album.VideoReadDone += VideoReadDone;

                            }
                            // The album is recycled before binding so the new medias replace the
                            // previous post's content.
                            _album.OnViewRecycled();
                            // The medias are copied to a new list before binding.
                            _album.BindMedias(ViewModel.Medias.Medias.ToList(), ViewModel.ThePostMoblock.Post.SocialNetwork());
                        }
                        else
                        {
                            // An empty media list hides the album and both gradients.
                            SetNoImageVisibility();
                        }
                    }
                    else
                    {
                        SetNoImageVisibility();
                    }
                }
            }
        }

        private void InitAlbumForPodcast()
        {
            _album.DisplayMode = ShowMoreImageGridLayoutView.DisplayModeType.Podcast;
            // A fixed 500 × 500 pixel square, which does not scale with screen density.
            _album.LayoutParameters.Width = 500;
            _album.LayoutParameters.Height = 500;
            // A transparent rounded background combined with ClipToOutline gives the album corners
            // of radius 30.
            _album.Background = ThemeHelper.GetRadiusCornerDrawable(Color.Transparent, 30);
            _album.ClipToOutline = true;
        }

        /// <summary>
        /// Shared by the album and the autoplay video. The read receipt command takes no parameter.
        /// </summary>
        void VideoReadDone(object sender, System.EventArgs e)
        {
            ViewModel.VideoPlayerReadReceiptCommand.Execute();
        }

        void SetGlideRequestListener()
        {
            // The first callback runs on load failure and only logs it. The second one receives
            // the loaded resource.
            GlideRequestListenerObject listener = new GlideRequestListenerObject(() =>
            {
                AppLogger.Instance.TrackException(new ArgumentNullException("GlideRequestListenerWallV2 - GenericPostDetailV2 - Didn't load image"));
            },
            (obj) =>
            {
                try
                {
                    if (obj != null)
                    {
                        var bitmap = obj.GetBitmap();
                        if (bitmap != null)
                        {
                            // Colour extraction and the screen repaint both run inside this
                            // callback, once the bitmap is available.
                            SetColors(ImageHelper.GetBackgroundAndTextColors(bitmap));
                            bitmap = null;
                        }
                        else
                        {
                            AppLogger.Instance.TrackException(new ArgumentNullException("GlideRequestListenerWallV2 - GenericPostDetailV2 - bitmap is null"));
                        }
                    }
                    else
                    {
                        AppLogger.Instance.TrackException(new ArgumentNullException("GlideRequestListenerWallV2 - GenericPostDetailV2 - obj is null"));
                    }
                }
                catch (Exception ex)
                {
                    AppLogger.Instance.TrackException(ex);
                }
                finally
                {
                    // Runs after every successful load callback, whether or not colours were
                    // extracted, so the autoplay decision is taken each time.
                    if (ViewModel.IsNativeVideoAutoplay)
                    {
                        // While audio is playing, the autoplay container is shown as a tap target
                        // instead of starting the video. Otherwise the album is hidden so the
                        // autoplaying video takes its place.
                        if (XService.Instance.GlobalPlayerClient.State == AudioSessionState.Playing && !ViewModel.Navigation.ShowGalleryOnStart)
                        {
                            var autoplayLayout = View.FindViewById<RelativeLayout>(Resource.Id.containerAutoplay);
                            autoplayLayout.Visibility = ViewStates.Visible;
                            autoplayLayout.Click -= AutoplayVideoClicked;
                            autoplayLayout.Click += AutoplayVideoClicked;
                        }
                        else
                        {
                            _album.Visibility = ViewStates.Gone;
                        }
                    }
                }
            });
            // Attached to the album. InitShowMoreImageGrid clears it before it rebinds.
            _album.Listener = listener;
        }

        private void AutoplayVideoClicked(object sender, System.EventArgs e)
        {
            // Audio is paused first. The handler unsubscribes itself so the tap starts the video
            // only once, and forceVideo skips the playing-audio check.
            XService.Instance.GlobalPlayerClient.PausePlayer();
            var autoplayLayout = View.FindViewById<RelativeLayout>(Resource.Id.containerAutoplay);
            autoplayLayout.Click -= AutoplayVideoClicked;
            // The album is hidden so the video takes its place.
            _album.Visibility = ViewStates.Gone;
            // Init autoplay
            InitAutoplayVideo(true);
        }

        /// <summary>
        /// Paints both gradients and the header constraint layout from a single colour.
        /// </summary>
        void InitGradient(Color gradientColor)
        {
            // 5 dp of height, for example 5 × 3 = 15 px at density 3.
            _gradient.LayoutParameters.Height = (int)(5 * AndroidService.Instance.DisplayMetrics.Density);
            _gradient.Background = ThemeHelper.GetDetailledGradientFromColor(gradientColor, 1, 0.8, 0);
            // The footer gradient is built from the same colour with different parameters from the
            // header gradient.
            _footerGradient.Background = ThemeHelper.GetDetailledGradientFromColor(gradientColor, 1, 1, 1);
            View.FindViewById<ConstraintLayout>(Resource.Id.constraintLayout).SetBackgroundColor(gradientColor);
        }

        /// <summary>
        /// Sizes the footer gradient to the footer's current measured height, at most once until
        /// the flag is cleared.
        /// </summary>
        void SetGradientHeight()
        {
            var footer = this.View.FindViewById(Resource.Id.footerLayout);
            // The footer gradient is sized to the footer only once per measurement. OnLayoutChange
            // and ResetElements clear the flag to force a resize.
            if (!_isGradientInitialized)
            {
                // MeasuredHeight is 0 until the footer has been measured. OnLayoutChange corrects
                // the height after the next layout pass.
                _footerGradient.LayoutParameters.Height = footer.MeasuredHeight;
                _footerGradient.RequestLayout();
                _isGradientInitialized = true;
            }
        }

        /// <summary>
        /// Recolours the author line, icon and URL. Missing views are skipped through the
        /// null-conditional calls.
        /// </summary>
        void InitText(Color textColor)
        {
            if (View == null) return;
            View.FindViewById<ImageView>(Resource.Id.imgIcon)?.SetColorFilter(textColor);
            View.FindViewById<TextView>(Resource.Id.txtBy)?.SetTextColor(textColor);
            View.FindViewById<TextView>(Resource.Id.txtFullname)?.SetTextColor(textColor);
            View.FindViewById<TextView>(Resource.Id.txtDateTime)?.SetTextColor(textColor);
            View.FindViewById<TextView>(Resource.Id.txtURL)?.SetTextColor(textColor);
        }

        /// <summary>
        /// Styles the action, like, comment, share, attachments, close and read-more buttons, wires
        /// their handlers, and stores the colours for the reaction bar. InitDefaultLayout and
        /// ResetElements call it with theme colours, and SetColors calls it with image colours.
        /// </summary>
        void InitCustomButtons(Color textColor, Color backgroundColor, bool stroke = false)
        {
            if (this.View == null) return;
            ReactionsTextColor = textColor;
            ReactionsBackgroundColor = backgroundColor;
            ReactionStroke = stroke;

            ImageButton actionButton = this.View.FindViewById<ImageButton>(Resource.Id.actionButton);
            ThemeHelper.FormatSocialActionButtonCircleBackground(actionButton, backgroundColor, textColor, stroke);
            var likeButton = this.View.FindViewById<LikeButton>(Resource.Id.likeButton);
            var commentButton = this.View.FindViewById<CommentButton>(Resource.Id.commentButton);
            var shareButton = this.View.FindViewById<ShareButton>(Resource.Id.shareButton);
            // The V2 initialisers take ARGB integers.
            commentButton?.InitViewV2(backgroundColor.ToArgb(), textColor.ToArgb(), stroke);
            shareButton?.InitViewV2(backgroundColor.ToArgb(), textColor.ToArgb(), stroke);
            if (likeButton != null)
            {
                likeButton.InitViewV2(backgroundColor.ToArgb(), textColor.ToArgb(), stroke);
                // Each handler is removed before it is added, so repeated calls leave one
                // subscription.
                likeButton.Click -= LikeButtonClicked;
                likeButton.Click += LikeButtonClicked;
                likeButton.LongClick -= LikeButtonLongClicked;
                likeButton.LongClick += LikeButtonLongClicked;
            }
            ImageButton attachementButton = this.View.FindViewById<ImageButton>(Resource.Id.attachementsButton);
            if (attachementButton != null)
            {
                attachementButton.Click -= AttachementsButton_Click;
                attachementButton.Click += AttachementsButton_Click;

                ThemeHelper.FormatSocialActionButtonCircleBackground(attachementButton, backgroundColor, textColor, stroke);
            }
            // The buttons are made visible only when no mandatory button is shown.
            if (ViewModel != null && !ViewModel.ShouldShowMandatoryButton)
            {
                SetSocialActionsButtonsVisibility(ViewStates.Visible);
            }
            // The close button takes the same colours and stroke.
            InitCloseButton(textColor, backgroundColor, stroke);

            _reactionsView = View.FindViewById<ReactionsView>(Resource.Id.reactionsView);
            if (_reactionsView != null)
            {
                // The reaction bar is styled with the stored colours.
                _reactionsView.SetDefaultReactionStyle(ReactionsTextColor, ReactionsBackgroundColor, ReactionStroke);
                _reactionsView.ShowReactionsDetail -= ShowReactionsDetail;
                _reactionsView.ShowReactionsDetail += ShowReactionsDetail;
            }

            if (ViewModel?.SocialActionButtonsViewModel?.Reactions != null)
            {
                ViewModel.SocialActionButtonsViewModel.Reactions.PropertyChanged -= ReactionsChanged;
                ViewModel.SocialActionButtonsViewModel.Reactions.PropertyChanged += ReactionsChanged;
            }

            MaterialButton readMoreButton = this.View.FindViewById<MaterialButton>(Resource.Id.readMoreButton);
            // The read-more button uses the same background and text colours.
            ThemeHelper.FormatMaterialButtonWithDrawable(readMoreButton, backgroundColor, textColor);
        }
        /// <summary>
        /// A long press on like opens the reaction picker instead of liking.
        /// </summary>
        void LikeButtonLongClicked(object sender, View.LongClickEventArgs e)
        {
           InitAndShowReactionPopup();
        }

        /// <summary>
        /// A short press toggles the like through the view model's command.
        /// </summary>
        async void LikeButtonClicked(object sender, System.EventArgs e)
        {
            await ViewModel.SocialActionButtonsViewModel.LikeUnlikeCommand.ExecuteAsync();
        }

        /// <summary>
        /// Applies one visibility to the four social buttons, each still subject to its own view
        /// model flag.
        /// </summary>
        void SetSocialActionsButtonsVisibility(ViewStates visibility)
        {
            if (this.View == null) return;
            ImageButton actionButton = View.FindViewById<ImageButton>(Resource.Id.actionButton);
            LikeButton likeButton = View.FindViewById<LikeButton>(Resource.Id.likeButton);
            CommentButton commentButton = View.FindViewById<CommentButton>(Resource.Id.commentButton);
            ShareButton shareButton = View.FindViewById<ShareButton>(Resource.Id.shareButton);
            // If any button is missing from the layout, none of them is changed.
            if (actionButton == null || likeButton == null || commentButton == null || shareButton == null) return;
            // A button the view model does not allow stays Gone even when Visible is requested.
            actionButton.Visibility = ViewModel?.SocialActionButtonsViewModel?.ShouldShowActionBtn == true ? visibility : ViewStates.Gone;
            likeButton.Visibility = ViewModel?.SocialActionButtonsViewModel?.ShouldShowLikeButton == true ? visibility : ViewStates.Gone;
            commentButton.Visibility = ViewModel?.SocialActionButtonsViewModel?.ShouldShowCommentButton == true ? visibility : ViewStates.Gone;
            shareButton.Visibility = ViewModel?.SocialActionButtonsViewModel?.ShouldShowShareButton == true ? visibility : ViewStates.Gone;
        }


        void AttachementsButton_Click(object sender, EventArgs e)
        {
            // The view can already be gone, so both lookups are null-safe.
            NestedScrollView scrollView = this.View?.FindViewById<NestedScrollView>(Resource.Id.scrollView);
            View txtDoc = this.View?.FindViewById(Resource.Id.txtDocsLabel);
            if (scrollView != null && txtDoc != null)
            {
                // Scrolls smoothly to the documents label's Top coordinate.
                scrollView.SmoothScrollTo(0, txtDoc.Top);
            }
        }

        /// <summary>
        /// Starts the scroll content in the post background colour. SetColors and ResetElements
        /// replace it later.
        /// </summary>
        void InitScrollView()
        {
            SetScrollViewColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor());

        }

        /// <summary>
        /// Static because it uses only the view it is given and the theme.
        /// </summary>
        static void InitMustReadButton(View view)
        {
            var mustReadButton = view.FindViewById<TextView>(Resource.Id.mustReadButton);
            mustReadButton.SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
            GradientDrawable shape = new GradientDrawable();
            // Pill shape with 30 px corners in the buttons colour.
            shape.SetCornerRadius(30f);
            shape.SetColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            mustReadButton.Background = shape;
        }

        /// <summary>
        /// Styles the close button and attaches the handler that resets the screen and closes the
        /// view model.
        /// </summary>
        void InitCloseButton(Color textColor, Color buttonBackgroundColor, bool stroke = false)
        {
            ImageView closeView = View.FindViewById<ImageView>(Resource.Id.closeView);
            if (closeView != null)
            {

                ThemeHelper.FormatSocialActionButtonCircleBackground(closeView, buttonBackgroundColor, textColor, stroke);
                closeView.Click -= OnCloseViewClick;
                closeView.Click += OnCloseViewClick;
            }
        }

        /// <summary>
        /// Single-image layout: both gradients are visible, and the header content moves into the
        /// footer toolbar.
        /// </summary>
        void SetOneImageVisibility()
        {
            _gradient.Visibility = ViewStates.Visible;
            _footerGradient.Visibility = ViewStates.Visible;

            var containerLayout = View.FindViewById<ConstraintLayout>(Resource.Id.containerLayout);
            // The header content is moved under the toolbar footer when there is exactly one
            // image. The layout listener is detached during the move and reattached afterwards, so
            // the reparenting does not trigger a resize midway.
            if (containerLayout.Parent is AppBarLayout)
            {
                // The footer is looked up as a Toolbar here. It is the same view the layout
                // listener is attached to.
                var toolbarContainer = View.FindViewById<Toolbar>(Resource.Id.footerLayout);
                toolbarContainer.Visibility = ViewStates.Visible;
                toolbarContainer.RemoveOnLayoutChangeListener(this);
                (containerLayout.Parent as ViewGroup)?.RemoveView(containerLayout);
                toolbarContainer.AddView(containerLayout);
                toolbarContainer.AddOnLayoutChangeListener(this);
            }
        }

        /// <summary>
        /// No-media layout: the album and both gradients are hidden, and the header container stays
        /// where it is.
        /// </summary>
        void SetNoImageVisibility()
        {
            _album.Visibility = ViewStates.Gone;
            _gradient.Visibility = ViewStates.Gone;
            _footerGradient.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Multi-image layout: both gradients are hidden, and the header content goes back to the
        /// app bar if it had been moved.
        /// </summary>
        void SetMultiImageVisibility()
        {
            _gradient.Visibility = ViewStates.Gone;
            _footerGradient.Visibility = ViewStates.Gone;
            var containerLayout = View.FindViewById<ConstraintLayout>(Resource.Id.containerLayout);
            // This does the reverse of SetOneImageVisibility. The content goes back into the app
            // bar and the empty toolbar footer is hidden.
            if (containerLayout.Parent is Toolbar toolbarcontainer && toolbarcontainer != null)
            {
                (containerLayout.Parent as ViewGroup)?.RemoveView(containerLayout);
                toolbarcontainer.Visibility = ViewStates.Gone;
                var appBarLayout = View.FindViewById<AppBarLayout>(Resource.Id.appBar);
                // Added as the app bar's last child.
                appBarLayout.AddView(containerLayout);
            }
        }

        /// <summary>
        /// Colours the scroll view's content container.
        /// </summary>
        void SetScrollViewColor(Color color)
        {
            View header = View.FindViewById<View>(Resource.Id.scrollViewContent);
            header.SetBackgroundColor(color);
        }

        /// <summary>
        /// Applies colours extracted from the header image to the whole screen. For example, a dark
        /// image gives white text, which is not Color.Black, so the buttons get the darker tint of
        /// the image colour.
        /// </summary>
        void SetColors(int[] colors)
        {
            // colors[0] is the background and gradient colour, and colors[1] is the text colour
            // chosen for it. Both are kept for the status bar and title block.
            _gradientColor = colors[0];
            _titleColor = colors[1];
            Color gradientColor = new Color(_gradientColor);
            Color titleColor = new Color(_titleColor);
            Color buttonBackgroundColor;
            // Black text means the image is light, so buttons get a lighter tint of the gradient
            // colour. Any other text colour gets a darker tint.
            if (titleColor == Color.Black)
            {
                buttonBackgroundColor = ImageHelper.GetLighterColor(gradientColor);
            }
            else
            {
                buttonBackgroundColor = ImageHelper.GetDarkerColor(gradientColor);
            }

            InitGradient(gradientColor);
            InitText(titleColor);
            // The buttons switch to image colours without a stroke.
            InitCustomButtons(titleColor, buttonBackgroundColor);
            SetScrollViewColor(gradientColor);
            // The status bar takes the new gradient colour, because _gradientColor is now non-zero
            // unless the extracted colour itself is 0.
            ColorStatusBar();
        }

        #region Element Visibility

        /// <summary>
        /// Shows the loading image and hides every static section while it is visible.
        /// </summary>
        void ShowProgressBar()
        {
            if (_progressBar != null)
            {
                _progressBar.Visibility = ViewStates.Visible;

                HideStaticViews();
            }
        }

        /// <summary>
        /// Hides the loading image and shows the static sections again, each filtered by its view
        /// model flag.
        /// </summary>
        void HideProgressBar()
        {
            if (_progressBar != null)
            {
                _progressBar.Visibility = ViewStates.Gone;

                ShowStaticViews();
            }
        }

        /// <summary>
        /// Hides the tags, comments, documents, the more-references button and both recommendation
        /// lists.
        /// </summary>
        void HideStaticViews()
        {
            SetTagsVisibility(ViewStates.Gone);
            SetCommentsVisibility(ViewStates.Gone);
            SetDocsVisibility(ViewStates.Gone);
            View.FindViewById<View>(Resource.Id.moreReferencesButton).Visibility = ViewStates.Gone;
            SetRecommandationsVisibility(ViewStates.Gone);
            SetUserRecommandationsVisibility(ViewStates.Gone);
        }

        void SetCommentsVisibility(ViewStates visibility)
        {
            // The whole comment section follows the comment button's visibility. Without it, every
            // comment view is Gone whatever visibility is requested.
            if (ViewModel?.SocialActionButtonsViewModel?.ShouldShowCommentButton == true)
            {
                // The last comment and the empty-state message are mutually exclusive. Which one
                // shows is decided by ShouldDisplayLastComment.
                View.FindViewById<View>(Resource.Id.closingHeader).Visibility = ViewModel.ShouldDisplayLastComment ? visibility : ViewStates.Gone;
                View.FindViewById<View>(Resource.Id.itemPostCommentLastCommentBorder).Visibility = ViewModel.ShouldDisplayLastComment ? visibility : ViewStates.Gone;

                View.FindViewById<View>(Resource.Id.notConnectedMessageTextView).Visibility = !ViewModel.ShouldDisplayLastComment ? visibility : ViewStates.Gone;
                // The quick button and the header follow the requested visibility directly.
                View.FindViewById<View>(Resource.Id.commentQuickButton).Visibility = visibility;
                View.FindViewById<View>(Resource.Id.headerCommentsTextView).Visibility = visibility;

                // The be-the-first link also depends on ShouldDisplaySeeMoreComments.
                View.FindViewById<View>(Resource.Id.txtBeTheFirst).Visibility = ViewModel.ShouldDisplaySeeMoreComments ? visibility : ViewStates.Gone;
            }
            else
            {
                View.FindViewById<View>(Resource.Id.closingHeader).Visibility = ViewStates.Gone;
                View.FindViewById<View>(Resource.Id.itemPostCommentLastCommentBorder).Visibility = ViewStates.Gone;
                View.FindViewById<View>(Resource.Id.notConnectedMessageTextView).Visibility = ViewStates.Gone;
                View.FindViewById<View>(Resource.Id.commentQuickButton).Visibility = ViewStates.Gone;
                View.FindViewById<View>(Resource.Id.headerCommentsTextView).Visibility = ViewStates.Gone;
                View.FindViewById<View>(Resource.Id.txtBeTheFirst).Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Reverses HideStaticViews, with each section still subject to its view model flag.
        /// </summary>
        void ShowStaticViews()
        {
            SetTagsVisibility(ViewStates.Visible);
            // Set Visible here, but the SetCommentsVisibility call below sets it Gone again when
            // the comment button is not allowed.
            View.FindViewById<View>(Resource.Id.headerCommentsTextView).Visibility = ViewStates.Visible;
            SetRecommandationsVisibility(ViewStates.Visible);
            SetUserRecommandationsVisibility(ViewStates.Visible);
            SetCommentsVisibility(ViewStates.Visible);
            SetDocsVisibility(ViewStates.Visible);
            // The more-references button appears only when the post has an external link.
            if (ViewModel != null && ViewModel.ShouldShowExternalLink)
            {
                View.FindViewById<View>(Resource.Id.moreReferencesButton).Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Recommendations show only when the view model allows them. Otherwise Gone replaces the
        /// requested visibility.
        /// </summary>
        void SetRecommandationsVisibility(ViewStates visibility)
        {
            View.FindViewById<View>(Resource.Id.txtRecoTitle).Visibility = ViewModel.ShouldShowRecommandations ? visibility : ViewStates.Gone;
            View.FindViewById<View>(Resource.Id.recyclerView).Visibility = ViewModel.ShouldShowRecommandations ? visibility : ViewStates.Gone;
        }

        /// <summary>
        /// Same-author recommendations follow ShouldShowUserRecommandations in the same way.
        /// </summary>
        void SetUserRecommandationsVisibility(ViewStates visibility)
        {
            View.FindViewById<View>(Resource.Id.userRecoTitle).Visibility = ViewModel.ShouldShowUserRecommandations ? visibility : ViewStates.Gone;
            View.FindViewById<View>(Resource.Id.userRecommendationsList).Visibility = ViewModel.ShouldShowUserRecommandations ? visibility : ViewStates.Gone;
        }

        /// <summary>
        /// The tag title and list follow HasTags in the same way.
        /// </summary>
        void SetTagsVisibility(ViewStates visibility)
        {
            View.FindViewById<View>(Resource.Id.txtCategory).Visibility = ViewModel.HasTags ? visibility : ViewStates.Gone;
            View.FindViewById<View>(Resource.Id.categoriesLayout).Visibility = ViewModel.HasTags ? visibility : ViewStates.Gone;
        }

        /// <summary>
        /// The documents label and list follow HasDocuments in the same way.
        /// </summary>
        void SetDocsVisibility(ViewStates visibility)
        {
            View.FindViewById<View>(Resource.Id.txtDocsLabel).Visibility = ViewModel.HasDocuments ? visibility : ViewStates.Gone;
            View.FindViewById<View>(Resource.Id.txtDocs).Visibility = ViewModel.HasDocuments ? visibility : ViewStates.Gone;
        }
        #endregion

        /// <summary>
        /// Leaving the screen restores the toolbar and the themed status bar.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();
            ShowStatusBar();
            // The flag is cleared so a rebuild that was interrupted does not block later Blocks
            // updates.
            _areBlocksLoading = false;
        }

        public override void OnResume()
        {
            base.OnResume();
            // The status bar is recoloured on every resume, and the autoplay video is rebuilt if
            // it is missing.
            HideStatusBar();
            InitAutoplayVideo();
        }

        /// <summary>
        /// The elements are reset before the close is awaited, so the screen is back in theme
        /// colours as it leaves.
        /// </summary>
        async void OnCloseViewClick(object sender, System.EventArgs e)
        {
            ResetElements();
            await ViewModel.Close();
        }

        void OnMoreButtonClick(object sender, System.EventArgs e)
        {
            // A mandatory post whose read receipt is still pending blocks the action sheet.
            if (ViewModel != null && ViewModel.Navigation != null && ViewModel.Navigation.IsMandatory &&
                ViewModel.ThePostMoblock.Post != null && !ViewModel.ThePostMoblock.Post.IsReadReceiptDone)
            {
                return;
            }
            if (ViewModel != null && ViewModel.SocialActionButtonsViewModel != null)
            {
                // Opens the post's action sheet through the social view model.
                ViewModel.SocialActionButtonsViewModel.ShowMoblockActionSheetCommand.ExecuteAsync();
            }
        }

        /// <summary>
        /// Each read of the property creates a new command that wraps the tag navigation.
        /// </summary>
        public IMvxAsyncCommand<TagElementViewModel> TagElementItemClick => new MvxAsyncCommand<TagElementViewModel>(NavigateTagElementItemClick);
        async Task NavigateTagElementItemClick(TagElementViewModel element)
        {
            // The same mandatory-read rule blocks tag navigation until the receipt is done.
            if (ViewModel != null && ViewModel.Navigation != null && ViewModel.Navigation.IsMandatory &&
                ViewModel.ThePostMoblock.Post != null && !ViewModel.ThePostMoblock.Post.IsReadReceiptDone)
            {
                return;
            }
            if (element != null)
            {
                // A tag is either a channel or a category, and each navigates through its own
                // command. A tag with neither flag does nothing.
                if (element.IsChannel)
                {
                    if (element.Channel != null)
                    {
                        await ViewModel.NavigateToChannelCommand.ExecuteAsync(element.Channel);

                        // After opening a channel, the root activity returns to its home screen.
                        if (Activity is RootActivity activity)
                        {
                            activity.GoBackHome();
                        }
                    }
                }
                else if (element.IsCategory)
                {
                    if (element.Category != null)
                    {
                        // Category navigation leaves the activity where it is.
                        await ViewModel.NavigateToCategoryCommand.ExecuteAsync(element.Category);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new command on each read, like the other item click properties.
        /// </summary>
        public IMvxAsyncCommand<GridPostViewModel> RecommendationsItemClick => new MvxAsyncCommand<GridPostViewModel>(NavigateRecommendationsItemClick);
        async Task NavigateRecommendationsItemClick(GridPostViewModel post)
        {
            // The screen is reset before the view model loads the next post, so the old colours,
            // blocks and video do not carry over.
            ResetElements();
            // The detail is switched using the post id taken from the grid item.
            await ViewModel.ChangeDetailCommand.ExecuteAsync(post.Post.PotId);
        }

        public IMvxAsyncCommand<SameAuthorPostViewModel> UserRecommendationsItemClick => new MvxAsyncCommand<SameAuthorPostViewModel>(NavigateUserRecommendationsItemClick);
        /// <summary>
        /// Same flow as post recommendations, using the same-author item's post id.
        /// </summary>
        async Task NavigateUserRecommendationsItemClick(SameAuthorPostViewModel post)
        {
            ResetElements();
            await ViewModel.ChangeDetailCommand.ExecuteAsync(post.Post.PostId);
        }

        /// <summary>
        /// Returns the screen to its theme state before another post is shown: gradient sizing,
        /// colours, buttons, status bar, album, blocks and video.
        /// </summary>
        void ResetElements()
        {
            // Clearing the flag and re-registering the listener lets the next layout pass size the
            // footer gradient for the new post.
            _isGradientInitialized = false;
            var constraintLayout = this.View.FindViewById(Resource.Id.footerLayout);
            constraintLayout.RemoveOnLayoutChangeListener(this);
            constraintLayout.AddOnLayoutChangeListener(this);

            // Resetting both colours to 0 makes ColorStatusBar fall back to the theme colour until
            // a new image is read.
            _gradientColor = 0;
            _titleColor = 0;
            // The gradients and header background go back to the theme view background.
            InitGradient(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            InitText(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            // The buttons go back to theme colours with a stroke, as in InitDefaultLayout.
            InitCustomButtons(ThemeService.Instance.ButtonsColor.ToAndroidColor(), ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor(), true);
            SetScrollViewColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            ColorStatusBar();

            // The progress bar hides the static sections until the next block build calls
            // HideProgressBar.
            ShowProgressBar();
            // The album's content is cleared, and InitShowMoreImageGrid binds the next medias.
            _album.CleanAll();
            // The flag stays raised while blocks are cleared, so a Blocks notification arriving
            // meanwhile does not rebuild into a half-cleared root.
            _areBlocksLoading = true;
            if (View.FindViewById<TitleBlock>(Resource.Id.titleBlock) != null)
            {
                View.FindViewById<TitleBlock>(Resource.Id.titleBlock).Visibility = ViewStates.Gone;
            }
            ClearBlocks();
            _areBlocksLoading = false;
            // Resetting the video last leaves the album visible and _autoplayVideo null, so the
            // next detail image update can build a new video.
            ResetAutoplayVideo();
        }

        /// <summary>
        /// Implements the web chrome client's fullscreen callback by toggling the activity's
        /// fullscreen mode.
        /// </summary>
        public void ToggledFullscreen(bool fullscreen)
        {
            Activity.ToggleFullScreen(fullscreen);
        }

        /// <summary>
        /// Shows the toolbar and returns the status bar to the theme colour.
        /// </summary>
        public void ShowStatusBar()
        {
            if (Activity is RootActivity activity)
            {
                activity.ShowToolbar();
                // Clearing the translucent status flag and drawing the system bar backgrounds are
                // what let SetStatusBarColor take effect.
                Activity.Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                Activity.Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);

                ResetStatusBarColor();
            }
        }

        public void HideStatusBar()
        {
            // Only a visible fragment hides the toolbar, so a fragment resumed behind another
            // screen leaves it alone.
            if (Activity is RootActivity activity && IsVisible)
            {
                activity.HideToolbar();
                Activity.Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                Activity.Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                // The status bar takes the extracted image colour if one exists.
                ColorStatusBar();
            }
        }

        void ColorStatusBar()
        {
            // 0 means no colour has been extracted from an image, so the themed status bar colour
            // is used. A colour that really is 0 also falls back to the theme.
            if (_gradientColor != 0)
            {
                Activity.Window.SetStatusBarColor(new Color(_gradientColor));
            }
            else
            {
                ResetStatusBarColor();
            }
        }

        /// <summary>
        /// Themes with a white status bar use the top menu background colour, and other themes use
        /// the top menu foreground colour.
        /// </summary>
        void ResetStatusBarColor()
        {
            if (ThemeService.Instance.StatusBarColorIsWhite)
            {
                Activity.Window.SetStatusBarColor(ThemeService.Instance.TopMenuBackgroundColor.ToAndroidColor());
            }
            else
            {
                Activity.Window.SetStatusBarColor(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());
            }
        }

        public override void OnDestroyView()
        {
            // Handlers are unhooked and the video torn down before the base call, while the views
            // still exist.
            _album.VideoReadDone -= VideoReadDone;
            _album.CleanAll();
            // Removes the PropertyChanged subscription made in OnViewCreated.
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            if (ViewModel.SocialActionButtonsViewModel != null && ViewModel.SocialActionButtonsViewModel.Reactions != null)
            {
                // Removes both reaction handlers that BindReactions and InitCustomButtons add.
                ViewModel.SocialActionButtonsViewModel.Reactions.AllReactions.CollectionChanged -= ReactionsCollectionChanged;
                ViewModel.SocialActionButtonsViewModel.Reactions.PropertyChanged -= ReactionsChanged;
            }
            // Tears the video down and locks rotation again.
            ResetAutoplayVideo();
            base.OnDestroyView();
        }

        public void OnLayoutChange(View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
        {
            // Resizes the footer gradient whenever the footer's measured height no longer matches
            // it. The footer can move between the toolbar and the app bar.
            if (_footerGradient.LayoutParameters.Height != v.MeasuredHeight)
            {
                _isGradientInitialized = false;
                // For example, with the footer measured at 180 px and the gradient at 0 px, the
                // flag is cleared and the gradient becomes 180 px.
                SetGradientHeight();
            }
        }

        /// <summary>
        /// Only forwards to the base class.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
        }

        #region PdfCarousel

        /// <summary>
        /// Creates a new command on each read. The tapped media is not passed on.
        /// </summary>
        public IMvxAsyncCommand<EltariaMediaViewModel> RecyclerViewItemClicked => new MvxAsyncCommand<EltariaMediaViewModel>(DoRecyclerViewItemClicked);
        async Task DoRecyclerViewItemClicked(EltariaMediaViewModel media)
        {
            // The media detail command runs with null, so it is not told which PDF was tapped.
            ViewModel.ShowMediaDetailCommand.Execute(null);
        }

        /// <summary>
        /// Loads a remote comment image at a height that matches the image view's width.
        /// </summary>
        void BindEltariaMedia(long realWidth, long realHeight, string imageUrl)
        {
            // Posting defers the work until after layout, so MeasuredWidth holds the real width of
            // the image view.
            CommentImage.Post(() =>
            {
                // A blank URL loads nothing and leaves the height unchanged.
                if (imageUrl.IsNotNullOrWhiteSpace())
                {
                    int realScaleHeight = 0;
                    // If either stored dimension is 0 (both default to 0 when missing), the aspect
                    // ratio is unknown, so an HD ratio is derived from the width instead.
                    if (realWidth != 0 && realHeight != 0)
                    {
                        // The helper takes the measured width, the stored size and the screen
                        // density.
                        realScaleHeight = ImageHelper.GetAspectRatioHeight(CommentImage.MeasuredWidth, (int)realWidth, (int)realHeight, CommentImage.Context.Resources.DisplayMetrics.Density);
                    }
                    else
                    {
                        realScaleHeight = ImageHelper.GetHdRatioHeight(CommentImage.MeasuredWidth);
                    }

                    var layoutParams = CommentImage.LayoutParameters;
                    // The computed height is written to the layout parameters, and Glide is asked
                    // for an image of the same size.
                    layoutParams.Height = realScaleHeight;

                    Glide
                    .With(CommentImage)
                    .Load(imageUrl)
                    .Override(CommentImage.MeasuredWidth, realScaleHeight)
                    .Placeholder(Resource.Drawable.cardNonConformityPlaceholder)
                    .Into(CommentImage);
                }
            });
        }

        /// <summary>
        /// Local counterpart of BindEltariaMedia for a Uri image. It uses the same deferred sizing
        /// but has no URL check.
        /// </summary>
        void BindLocalImage(int realWidth, int realHeight, Android.Net.Uri uri)
        {
            CommentImage.Post(() =>
            {
                int realScaleHeight = 0;
                if (realWidth != 0 && realHeight != 0)
                {
                    realScaleHeight = ImageHelper.GetAspectRatioHeight(CommentImage.MeasuredWidth, realWidth, realHeight, CommentImage.Context.Resources.DisplayMetrics.Density);
                }
                else
                {
                    realScaleHeight = ImageHelper.GetHdRatioHeight(CommentImage.MeasuredWidth);
                }

                var layoutParams = CommentImage.LayoutParameters;
                layoutParams.Height = realScaleHeight;

                Glide
                    .With(CommentImage)
                    .Load(uri)
                    .Override(CommentImage.MeasuredWidth, realScaleHeight)
                    .Placeholder(Resource.Drawable.cardNonConformityPlaceholder)
                    .Into(CommentImage);
            });
        }

        void BindFileImage(CommentViewModel commentViewModel)
        {
            // Any earlier request on the icon view is cleared before the new icon loads.
            Glide
                     .With(FileImage)
                     .Clear(FileImage);
            //Get the icon in function of the file extension
            int resourceId = commentViewModel.FileInfos.Extension.ExtensionToResourceId();
            Glide
                    .With(FileImage)
                    .Load(resourceId)
                    .Apply(new RequestOptions().CenterCrop())
                    .Into(FileImage);
        }

        /// <summary>
        /// Shows, updates or hides the reaction bar. Every call that passes the null check also
        /// refreshes the like button.
        /// </summary>
        public void BindReactions()
        {
            if (_reactionsView == null)
            {
                return;
            }
            // The reaction bar is hidden when there are no reactions at all, or when the view
            // model says not to show them.
            if (ViewModel.SocialActionButtonsViewModel.Reactions != null && ViewModel.SocialActionButtonsViewModel.Reactions.AllReactions.Any())
            {
                if (ViewModel.SocialActionButtonsViewModel.Reactions.ShouldShowReactionView)
                {
                    // Re-subscribed on every bind so the collection has a single handler.
                    // OnDestroyView removes it.
                    ViewModel.SocialActionButtonsViewModel.Reactions.AllReactions.CollectionChanged -= ReactionsCollectionChanged;
                    ViewModel.SocialActionButtonsViewModel.Reactions.AllReactions.CollectionChanged += ReactionsCollectionChanged;
                    _reactionsView.SetDefaultReactionStyle(ReactionsTextColor, ReactionsBackgroundColor, ReactionStroke);
                    _reactionsView.BindReactions(ViewModel.SocialActionButtonsViewModel.Reactions);
                    _reactionsView.ShouldDisplayReactions(ViewModel.SocialActionButtonsViewModel.Reactions.ShouldShowReactionView);
                    _reactionsView.Visibility = ViewStates.Visible;
                }
                else
                {
                    _reactionsView.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                _reactionsView.Visibility = ViewStates.Gone;
            }
            // The like button is refreshed on every call, so its state follows the current
            // reaction.
            var likeButton = this.View?.FindViewById<LikeButton>(Resource.Id.likeButton);
            likeButton?.UpdateLike();
        }

        /// <summary>
        /// Any change to the reaction list rebinds the bar.
        /// </summary>
        void ReactionsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            BindReactions();
        }

        void ReactionsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A number or visibility change updates the bar in place. A change to the user's own
            // reaction rebinds the whole bar.
            if (e.PropertyName == nameof(ViewModel.SocialActionButtonsViewModel.Reactions.ReactionNumberLabel))
            {
                _reactionsView?.BindReactionNumber(ViewModel.SocialActionButtonsViewModel.Reactions.ReactionNumberLabel);
            }
            else if (e.PropertyName == nameof(ViewModel.SocialActionButtonsViewModel.Reactions.ShouldShowReactionView))
            {
                _reactionsView?.ShouldDisplayReactions(ViewModel.SocialActionButtonsViewModel.Reactions.ShouldShowReactionView);
            }
            else if (e.PropertyName == nameof(ViewModel.SocialActionButtonsViewModel.Reactions.MyReactionType))
            {
                BindReactions();
            }
        }

        /// <summary>
        /// Opens the reaction detail when the reaction bar asks for it.
        /// </summary>
        async void ShowReactionsDetail(object sender, System.EventArgs e)
        {
            if (ViewModel?.SocialActionButtonsViewModel?.Reactions != null)
            {
                await ViewModel.SocialActionButtonsViewModel.Reactions.ShowReactionsDetailCommand.ExecuteAsync();
            }
        }

        /// <summary>
        /// Shows the reaction picker anchored on the like button, for the current reactions.
        /// </summary>
        public void InitAndShowReactionPopup()
        {
            if (ViewModel.SocialActionButtonsViewModel.Reactions != null)
            {
                // The popup is created on the first long press and reused while open. Dismissing
                // it disposes it, so the next long press builds a new one.
                if (_reactionsPopup == null)
                {
                    // Wrap-content popup, with the fragment as its dismiss listener.
                    _reactionsPopup = new PopupAvailableCustomReactionView(Context, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                    _reactionsPopup.SetOnDismissListener(this);
                    _reactionsPopup.ReactionSelected += OnReactionClicked;
                }
                _reactionsPopup.Show(View.FindViewById<LikeButton>(Resource.Id.likeButton), ViewModel.SocialActionButtonsViewModel.Reactions);
            }
        }

        public void DisposeReactionPopup()
        {
            if (_reactionsPopup != null)
            {
                // The listener and handler are detached before Close so closing does not call back
                // into OnDismiss on a half-disposed popup.
                _reactionsPopup.SetOnDismissListener(null);
                _reactionsPopup.ReactionSelected -= OnReactionClicked;
                // Clean runs before Close and Dispose.
                _reactionsPopup.Clean();
                _reactionsPopup.Close();
                _reactionsPopup.Dispose();
                _reactionsPopup = null;
            }
        }

        /// <summary>
        /// Applies the chosen reaction through the command carried by the event args.
        /// </summary>
        public void OnReactionClicked(object sender, ReactionClickedArgs args)
        {
            args.Reactions.UpdateReactionCommand.Execute(args.ReactionType);
            // The popup's selected state is refreshed right after the update so it shows the
            // chosen reaction while still open.
            _reactionsPopup.InitSelectedState(args.Reactions);
        }

        /// <summary>
        /// PopupWindow's dismiss callback, which delegates to DisposeReactionPopup.
        /// </summary>
        public void OnDismiss()
        {
            DisposeReactionPopup();
        }
        /// <summary>
        /// Returns false when no autoplay video has been built.
        /// </summary>
        public bool IsAutoplayVideoFullscreen()
        {
            return _autoplayVideo?.IsVideoFullscreen() ?? false;
        }
        #endregion
    }
}
