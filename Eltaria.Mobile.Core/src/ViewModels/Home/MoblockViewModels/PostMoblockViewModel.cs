/*
 * Turns one wall post, or a block of pinned posts, into bindable state for a feed item, and
 * handles that item's taps. The single-post constructor calls Init, which copies the post into
 * flags and labels in one pass. Init hands the poll and quiz part to InitQuestionnaire and builds
 * child view models for the live, match, flash poll, bookmark and social-action parts. The pinned
 * constructor fills Posts instead and never sets Post. Commands built on the Do methods read this
 * state to open search, profiles, galleries, post details or the web browser. Podcast playback
 * runs both ways: DoPlayPodcast acts on AudioState, and the public
 * CheckIfIsCurrentlyPlayingPodCast sets AudioState and its button text from an audio session
 * state.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Media.MediaAccess;
using Eltaria.DataObject.Moblock;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Detail;
using Eltaria.DataObject.Post.ParentPost;
using Eltaria.DataObject.Post.PostSoc;
using Eltaria.DataObject.Post.Questionnaire;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.WebAPI.ApiResponses.Post;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Constants;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Audio;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Interfaces;
using Eltaria.Mobile.Core.Services.Audio;
using Eltaria.Mobile.Core.Services.Bookmarks;
using Eltaria.Mobile.Core.Services.Channels;
using Eltaria.Mobile.Core.Services.ChannelsCategories;
using Eltaria.Mobile.Core.Services.Community;
using Eltaria.Mobile.Core.Services.Google;
using Eltaria.Mobile.Core.Services.Home;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.SocialActions;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Audio;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.Channel;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using Eltaria.Mobile.Core.ViewModels.Search;
using Eltaria.Mobile.Core.ViewModels.Sharings;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall;
using Eltaria.Mobile.Core.ViewModels.UserProfileDetail;
using Eltaria.Mobile.Core.ViewModels.UserViewModels;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels
{
    public partial class PostMoblockViewModel : MoblockViewModel, IRaiseBookmarkChangedViewModel
    {
        #region Property fields

        private bool _shouldDisplayOfficialIcon;
        private bool _isLoadingAudio;
        private string _pollLabel;
        private string _pollLabelWithPoints;
        private string _pollPointsLabel;
        private string _participantsLabel;
        private bool _shouldDisplayButton;
        private bool _shouldDisplayPoints;
        private bool _shouldDisplayParticipants;
        private bool _shouldShowMoreButton;
        private string _description;
        private string _quizzLabelWithPoints;
        private string _quizzPointsLabel;
        private string _bonuslyPointsLabel;
        private string _quizzLabel;
        private SocialNetworkNameSdo _socialNetwork;
        private string _postNetworkName;
        private bool _hasCampaign;
        private bool _isImageZoomable;
        private bool _hasCategoriesOrMultipleChannels;
        private bool _shouldShowMoreCategoriesOrChannels;
        private string _channelsAndCategoriesNumberLabel;
        private TagElementViewModel _firstCategoryOrChannel;
        private bool _hasCommentsOrLikes;
        private bool _shouldDisplayPodcastBtn;
        private bool _isNativePodcast;
        private Guid? _channelId;
        private string _text;
        private EltariaPostSdo _post;
        private PostHeaderSdo _header;
        private SocialActionButtonsViewModel _socialActionButtonsViewModel;
        private FlashPollPostViewModel _quickPoll;
        private bool _isLive;
        private string _liveLabel;
        private LivePostViewModel _liveInfos;
        private MatchPostViewModel _matchInfos;
        private EltariaMediaListViewModel _medias;
        /// <summary>
        /// Flat copy of Medias.Medias, replaced whenever Medias is set; DoShowMediaGallery opens
        /// the gallery with this list.
        /// </summary>
        private List<EltariaMediaViewModel> _mediasViewModels;
        private bool _shouldDisplayMediaCount;
        private string _imageUrl;
        private int _imageWidth;
        private int _imageHeight;
        private bool _shouldDisplayMediaIcon;
        private bool _isImageVisible;
        /// <summary>
        /// Screen type the block was built for; Init passes it on to SocialActionButtonsViewModel.
        /// </summary>
        private Type _viewModelFromType;
        private BookmarkViewModel _bookmarkInfos;
        private BookmarkedPostActionsViewModel _bookmarkedPostActionsViewModel;
        private string _linkDomain;
        private bool _isReshare;
        private bool _shouldDisplayDescription;
        private EltariaPostParentSdo _resharePostInfos;
        private CountdownViewModel _countdownViewModel;
        private string _date;
        private bool _shouldDisplayAuthor;
        private ObservableCollection<PostMoblockViewModel> _posts;
        /// <summary>
        /// Pinned posts beyond the first 20 of a pinned block, kept apart from Posts; it is filled
        /// only when there are more than 20.
        /// </summary>
        private ObservableCollection<PostMoblockViewModel> _pinnedPostsToTransferToWall;
        private EltariaPostSdo _currentPinnedPost;
        private bool _isHomePage;
        private bool _showActions;
        private bool _hasBeenRead;
        private string _displayInfos;
        private bool _isPdfNativeIncluded;
        private ObservableCollection<EltariaMediaViewModel> _mediasPdf;
        private bool _isPinned;
        private bool _shouldDisplayBonuslyPoints;
        private string _audioStateBtnText;
        /// <summary>
        /// Podcast button state: Init resets it to AwaitingPlay and
        /// CheckIfIsCurrentlyPlayingPodCast changes it, while DoPlayPodcast only reads it.
        /// </summary>
        private PodcastStateEnum _audioState;

        #endregion        
        #region commands

        /// <summary>
        /// Each read of these command properties builds a new command object around the matching Do
        /// method, so two reads give two distinct instances.
        /// </summary>
        public IMvxAsyncCommand <CategoryLightSdo> NavigateToCategoryCommand => new MvxAsyncCommand<CategoryLightSdo>(DoNavigateToCategoryCommand);

        public IMvxAsyncCommand<Guid?> ShowUserDetailCommand => new MvxAsyncCommand<Guid?>(DoShowUserDetailCommand);

        public IMvxAsyncCommand ShowMediaGalleryCommand => new MvxAsyncCommand(DoShowMediaGallery);

        public IMvxAsyncCommand<PostMoblockViewModel> ShowPostCommand => new MvxAsyncCommand<PostMoblockViewModel>(DoShowPost);
        
        public IMvxAsyncCommand<PostMoblockViewModel> DoShowInternalPodcastDetailCommand => new MvxAsyncCommand<PostMoblockViewModel>(DoShowInternalPodcastDetail);

        public IMvxAsyncCommand<string> ShowWebPageForUrlCommand => new MvxAsyncCommand<string>(DoShowWebPageForUrl);

        public IMvxAsyncCommand ShowMediasPdfGalleryCommand => new MvxAsyncCommand(DoShowMediasPdfGallery);

        public IMvxAsyncCommand PlayPodcastCommand => new MvxAsyncCommand(DoPlayPodcast);

        #endregion commands
        #region Bindable properties

        /// <summary>
        /// Raises a change notice for BookmarkInfos without replacing it, so bound views read the
        /// same object's state again.
        /// </summary>
        public void RaiseBookmarkChanged(bool isBookmarked)
        {
            RaisePropertyChanged(() => BookmarkInfos);
        }

        public bool ShouldDisplayOfficialIcon
        {
            get => _shouldDisplayOfficialIcon;
            set => SetProperty(ref _shouldDisplayOfficialIcon, value);
        }

        public bool IsLoadingAudio
        {
            get => _isLoadingAudio;
            set => SetProperty(ref _isLoadingAudio, value);
        }

        public string PollLabel
        {
            get => _pollLabel;
            set => SetProperty(ref _pollLabel, value);
        }

        public string PollLabelWithPoints
        {
            get => _pollLabelWithPoints;
            set => SetProperty(ref _pollLabelWithPoints, value);
        }

        public string PollPointsLabel
        {
            get => _pollPointsLabel;
            set => SetProperty(ref _pollPointsLabel, value);
        }

        public string ParticipantsLabel
        {
            get => _participantsLabel;
            set => SetProperty(ref _participantsLabel, value);
        }

        public bool ShouldDisplayButton
        {
            get => _shouldDisplayButton;
            set => SetProperty(ref _shouldDisplayButton, value);
        }

        public bool ShouldDisplayPoints
        {
            get => _shouldDisplayPoints;
            set => SetProperty(ref _shouldDisplayPoints, value);
        }

        public bool ShouldDisplayParticipants
        {
            get => _shouldDisplayParticipants;
            set => SetProperty(ref _shouldDisplayParticipants, value);
        }

        public bool ShouldShowMoreButton
        {
            get => _shouldShowMoreButton;
            set => SetProperty(ref _shouldShowMoreButton, value);
        }

        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        public string QuizzLabelWithPoints
        {
            get => _quizzLabelWithPoints;
            set => SetProperty(ref _quizzLabelWithPoints, value);
        }

        public string QuizzPointsLabel
        {
            get => _quizzPointsLabel;
            set => SetProperty(ref _quizzPointsLabel, value);
        }

        public string BonuslyPointsLabel
        {
            get => _bonuslyPointsLabel;
            set => SetProperty(ref _bonuslyPointsLabel, value);
        }

        public string QuizzLabel
        {
            get => _quizzLabel;
            set => SetProperty(ref _quizzLabel, value);
        }

        public SocialNetworkNameSdo SocialNetwork
        {
            get => _socialNetwork;
            set => SetProperty(ref _socialNetwork, value);
        }

        public string PostNetworkName
        {
            get => _postNetworkName;
            set => SetProperty(ref _postNetworkName, value);
        }

        public bool HasCampaign
        {
            get => _hasCampaign;
            set => SetProperty(ref _hasCampaign, value);
        }

        public bool IsImageZoomable
        {
            get => _isImageZoomable;
            set => SetProperty(ref _isImageZoomable, value);
        }

        public bool HasCategoriesOrMultipleChannels
        {
            get => _hasCategoriesOrMultipleChannels;
            set => SetProperty(ref _hasCategoriesOrMultipleChannels, value);
        }

        public bool ShouldShowMoreCategoriesOrChannels
        {
            get => _shouldShowMoreCategoriesOrChannels;
            set => SetProperty(ref _shouldShowMoreCategoriesOrChannels, value);
        }

        public string ChannelsAndCategoriesNumberLabel
        {
            get => _channelsAndCategoriesNumberLabel;
            set => SetProperty(ref _channelsAndCategoriesNumberLabel, value);
        }

        public TagElementViewModel FirstCategoryOrChannel
        {
            get => _firstCategoryOrChannel;
            set => SetProperty(ref _firstCategoryOrChannel, value);
        }

        public bool HasCommentsOrLikes
        {
            get => _hasCommentsOrLikes;
            set => SetProperty(ref _hasCommentsOrLikes, value);
        }

        public bool ShouldDisplayPodcastBtn
        {
            get => _shouldDisplayPodcastBtn;
            set => SetProperty(ref _shouldDisplayPodcastBtn, value);
        }

        public bool IsNativePodcast
        {
            get => _isNativePodcast;
            set => SetProperty(ref _isNativePodcast, value);
        }

        public Guid? ChannelId
        {
            get => _channelId;
            set => SetProperty(ref _channelId, value);
        }

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        public EltariaPostSdo Post
        {
            get => _post;
            set => SetProperty(ref _post, value);
        }

        public PostHeaderSdo Header
        {
            get => _header;
            set => SetProperty(ref _header, value);
        }

        public SocialActionButtonsViewModel SocialActionButtonsViewModel
        {
            get => _socialActionButtonsViewModel;
            set => SetProperty(ref _socialActionButtonsViewModel, value);
        }

        public FlashPollPostViewModel QuickPoll
        {
            get => _quickPoll;
            set => SetProperty(ref _quickPoll, value);
        }

        public bool IsLive
        {
            get => _isLive;
            set => SetProperty(ref _isLive, value);
        }

        public string LiveLabel
        {
            get => _liveLabel;
            set => SetProperty(ref _liveLabel, value);
        }

        public LivePostViewModel LiveInfos
        {
            get => _liveInfos;
            set => SetProperty(ref _liveInfos, value);
        }

        public MatchPostViewModel MatchInfos
        {
            get => _matchInfos;
            set => SetProperty(ref _matchInfos, value);
        }

        public EltariaMediaListViewModel Medias
        {
            get => _medias;
            // Unlike the SetProperty setters, this one raises its notice even when the value is
            // unchanged. It first replaces MediasViewModels with a list copy of the new value's
            // Medias, so the value must not be null.
            private set
            {
                _medias = value;
                MediasViewModels = _medias.Medias.ToList();
                RaisePropertyChanged(() => Medias);
            }
        }

        public List<EltariaMediaViewModel> MediasViewModels
        {
            get => _mediasViewModels;
            set => SetProperty(ref _mediasViewModels, value);
        }

        public bool ShouldDisplayMediaCount
        {
            get => _shouldDisplayMediaCount;
            set => SetProperty(ref _shouldDisplayMediaCount, value);
        }

        public string ImageUrl
        {
            get => _imageUrl;
            set => SetProperty(ref _imageUrl, value);
        }

        public int ImageWidth
        {
            get => _imageWidth;
            set => SetProperty(ref _imageWidth, value);
        }

        public int ImageHeight
        {
            get => _imageHeight;
            set => SetProperty(ref _imageHeight, value);
        }

        public bool ShouldDisplayMediaIcon
        {
            get => _shouldDisplayMediaIcon;
            set => SetProperty(ref _shouldDisplayMediaIcon, value);
        }

        public bool IsImageVisible
        {
            get => _isImageVisible;
            set => SetProperty(ref _isImageVisible, value);
        }

        public Type ViewModelFromType
        {
            get => _viewModelFromType;
            set => SetProperty(ref _viewModelFromType, value);
        }

        public BookmarkViewModel BookmarkInfos
        {
            get => _bookmarkInfos;
            set => SetProperty(ref _bookmarkInfos, value);
        }

        public BookmarkedPostActionsViewModel BookmarkedPostActionsViewModel
        {
            get => _bookmarkedPostActionsViewModel;
            set => SetProperty(ref _bookmarkedPostActionsViewModel, value);
        }

        public string LinkDomain
        {
            get => _linkDomain;
            set => SetProperty(ref _linkDomain, value);
        }
        
        public bool IsReshare
        {
            get => _isReshare;
            set => SetProperty(ref _isReshare, value);
        }

        public bool ShouldDisplayDescription
        {
            get => _shouldDisplayDescription;
            set => SetProperty(ref _shouldDisplayDescription, value);
        }

        public EltariaPostParentSdo ResharePostInfos
        {
            get => _resharePostInfos;
            set => SetProperty(ref _resharePostInfos, value);
        }

        public CountdownViewModel CountdownViewModel
        {
            get => _countdownViewModel;
            set => SetProperty(ref _countdownViewModel, value);
        }

        public string Date
        {
            get => _date;
            set => SetProperty(ref _date, value);
        }

        public bool ShouldDisplayAuthor
        {
            get => _shouldDisplayAuthor;
            set => SetProperty(ref _shouldDisplayAuthor, value);
        }

        public ObservableCollection<PostMoblockViewModel> Posts
        {
            get => _posts;
            set => SetProperty(ref _posts, value);
        }

        public ObservableCollection<PostMoblockViewModel> PinnedPostsToTransferToWall
        {
            get => _pinnedPostsToTransferToWall;
            set => SetProperty(ref _pinnedPostsToTransferToWall, value);
        }

        public EltariaPostSdo CurrentPinnedPost
        {
            get => _currentPinnedPost;
            set => SetProperty(ref _currentPinnedPost, value);
        }

        public bool IsHomePage
        {
            get => _isHomePage;
            set => SetProperty(ref _isHomePage, value);
        }

        public bool ShowActions
        {
            get => _showActions;
            set => SetProperty(ref _showActions, value);
        }

        public bool HasBeenRead
        {
            get => _hasBeenRead;
            set => SetProperty(ref _hasBeenRead, value);
        }

        public string DisplayInfos
        {
            get => _displayInfos;
            set => SetProperty(ref _displayInfos, value);
        }
        
        public bool IsPdfNativeIncluded
        {
            get => _isPdfNativeIncluded;
            set => SetProperty(ref _isPdfNativeIncluded, value);
        }
        
        public ObservableCollection<EltariaMediaViewModel> MediasPdf
        {
            get => _mediasPdf;
            // Raises the change notice on every set, even when the same collection is assigned
            // again.
            set
            {
                _mediasPdf = value;
                RaisePropertyChanged(() => MediasPdf);
            }
        }
        
        public bool IsPinned
        {
            get => _isPinned;
            set => SetProperty(ref _isPinned, value);
        }

        public bool ShouldDisplayBonuslyPoints
        {
            get => _shouldDisplayBonuslyPoints;
            set => SetProperty(ref _shouldDisplayBonuslyPoints, value);
        }

        public string AudioStateBtnText
        {
            get => _audioStateBtnText;
            set => SetProperty(ref _audioStateBtnText, value);
        }

        public PodcastStateEnum AudioState
        {
            get => _audioState;
            set => SetProperty(ref _audioState, value);
        }

        #endregion Bindable properties

        #region Constructors

        /// <summary>
        /// Single-post block: the base type is Post and all of its state comes from Init.
        /// </summary>
        public PostMoblockViewModel(EltariaPostSdo post, Guid? channelId, Type viewModelFromType)
            : base(MoblockViewModelType.Post)
        {
            Init(post, channelId, viewModelFromType);
        }

        /// <summary>
        /// Pinned block: it holds several posts in Posts instead of one in Post. Init is never
        /// called, so Post and the post-dependent properties keep their defaults.
        /// </summary>
        public PostMoblockViewModel(MoblockSdo moblock, Guid? channelId, Type viewModelFromType)
            : base(MoblockViewModelType.Pinned)
        {
            // Any other moblock kind is logged and returns early, leaving Posts null.
            if (moblock is not PinnedMoblockSdo pinnedMoblock)
            {
                AppLogger.Instance.TrackException($"{GetType().Name} uses {nameof(PinnedMoblockSdo)}", null);
                return;
            }

            // Only the first 20 posts become PinnedPostViewModel items, each built with
            // HomeViewModel as its origin screen.
            var viewModels = new ObservableCollection<PostMoblockViewModel>(
                pinnedMoblock.Posts.Take(20).Select(post => new PinnedPostViewModel(post, channelId, typeof(HomeViewModel))));

            // Worked case: 25 pinned posts give 20 items in Posts and the 5 posts from index 20 on
            // in PinnedPostsToTransferToWall. With 20 or fewer, PinnedPostsToTransferToWall stays
            // null.
            if (pinnedMoblock.Posts.Count > 20)
            {
                PinnedPostsToTransferToWall =
                    new ObservableCollection<PostMoblockViewModel>(pinnedMoblock.Posts.Skip(20).ToPostMoblockViewModels(channelId, typeof(HomeViewModel)));
            }

            Posts = viewModels;
            // This runs after each item's own Init, so it overrides the IsPinned that Init
            // computed from the post, and every shown pinned item counts as pinned.
            foreach (var post in Posts)
            {
                post.IsPinned = true;
            }

            IsHomePage = true;
        }


        /// <summary>
        /// Fills every post-dependent property from the post, so a block can be refreshed in place
        /// with a newer copy of its post. The channel and the origin screen are kept for its
        /// commands.
        /// </summary>
        public void Init(EltariaPostSdo post, Guid? channelId, Type viewModelFromType)
        {
            // These three are stored before the null check, so a null post clears Post but leaves
            // every other property from the previous post as it was.
            ChannelId = channelId;
            ViewModelFromType = viewModelFromType;
            Post = post;
            if (post == null)
            {
                return;
            }

            Header = post.Header;
            Text = post.Text;
            Description = post.Description;
            ShouldDisplayDescription = !string.IsNullOrWhiteSpace(post.Description);
            Date = post.PublicationDate.TimeAgoUtc();
            IsPinned = post.IsPinned || post.IsPocPinned;
            ShouldDisplayOfficialIcon = post.IsOfficial;
            // Only a null display name falls back to the author name. An empty display name with a
            // non-empty author yields false, because ?? does not treat empty strings as missing.
            ShouldDisplayAuthor = !string.IsNullOrWhiteSpace(post.SocialAccountDisplayName ?? post.PostSocAuthor);
            HasCampaign = post.Campaign != null;

            // An unknown or missing network name counts as an Eltaria post.
            SocialNetwork = Enum.TryParse(post.SocialNetworkType, true, out SocialNetworkNameSdo network) ? network : SocialNetworkNameSdo.none;
            // The header's network name wins; the site name is used only when the header or its
            // network name is null.
            PostNetworkName = post.Header?.HeaderNetwork ?? post.SiteName;
            // SubmittedUrl is preferred over PostUrl. Only an absolute URI gives a host; a
            // relative or malformed one leaves LinkDomain null.
            LinkDomain = Uri.TryCreate(post.SubmittedUrl ?? post.PostUrl, UriKind.Absolute, out var link) ? link.Host : null;

            ResharePostInfos = post.ParentPost;
            IsReshare = post.ParentPost != null;

            ImageUrl = post.ContentImageUrl;
            IsImageVisible = !string.IsNullOrEmpty(post.ContentImageUrl);
            // An image that belongs to a video is shown but cannot be zoomed.
            IsImageZoomable = IsImageVisible && !post.IsVideo;
            // Medias must be set before the count flag below, because that flag reads its
            // RemainingCount; setting it also refreshes MediasViewModels.
            Medias = post.MediaList.Safe().ToMediaListViewModel(post.EmbedMediaPlayers, post.ContentImageUrl, MediaSize.Wall);
            ShouldDisplayMediaCount = Medias.RemainingCount > 0;
            ShouldDisplayMediaIcon = post.IsVideo || post.IsMedia;
            IsPdfNativeIncluded = post.CanPreviewPdf;

            HasCommentsOrLikes = post.CommentNumber > 0 || post.LikeNumber > 0;
            // Read state shows only when the post carries a read action and the read-state
            // preference is on; if either is false, HasBeenRead stays false.
            HasBeenRead = post.WallAvailableActions.Safe().Any(it => it.IsRead()) && Services.Preferences.PreferencesService.Instance.WallReadStateEnabled;
            ShowActions = post.HasSocialAction || post.IsLikeable || post.CanHaveComments;

            // Categories come first; the count tells how many more categories and channels the
            // post is in beyond the one shown.
            var categories = post.CategoryList.Safe().ToList();
            var channelsCount = post.Channels?.Count ?? 0;
            FirstCategoryOrChannel = categories.Any() ? new TagElementViewModel(categories.First()) : null;
            // Worked cases: 3 categories and 2 channels give a first tag plus 3 + 2 - 1 = 4
            // others, label +4. No categories and 2 channels give no first tag and +2. No
            // categories and 1 channel give +1, while HasCategoriesOrMultipleChannels stays false.
            var othersCount = categories.Count + channelsCount - (FirstCategoryOrChannel != null ? 1 : 0);
            HasCategoriesOrMultipleChannels = categories.Any() || channelsCount > 1;
            ShouldShowMoreCategoriesOrChannels = othersCount > 0;
            ChannelsAndCategoriesNumberLabel = othersCount > 0 ? $"+{othersCount}" : string.Empty;

            // Each optional part gets a child view model only when the post carries that part.
            // Otherwise it is set to null, so refreshing a block clears any previous one.
            IsLive = post.LiveInfos != null;
            LiveInfos = IsLive ? new LivePostViewModel(post) : null;
            LiveLabel = LiveInfos?.Label;
            MatchInfos = post.MatchInfos != null ? new MatchPostViewModel(post) : null;
            QuickPoll = post.FlashPollInfos != null ? new FlashPollPostViewModel(post) : null;

            InitQuestionnaire(post);

            // Any audio file marks a native podcast. Each Init resets the button to its play state
            // and text, whatever was playing before.
            IsNativePodcast = post.AudioFiles.Safe().Any();
            ShouldDisplayPodcastBtn = IsNativePodcast;
            AudioState = PodcastStateEnum.AwaitingPlay;
            AudioStateBtnText = PostStrings.TxtPlayPodcastBtnLabel;

            BookmarkInfos = new BookmarkViewModel(post);
            BookmarkedPostActionsViewModel = new BookmarkedPostActionsViewModel(post);
            // Built last, and given this block, after every property above is filled.
            SocialActionButtonsViewModel = new SocialActionButtonsViewModel(this, viewModelFromType, channelId, this);
        }

        /// <summary>
        /// Poll and quiz labels: the title, the points to win (shown only when the company shows
        /// points and there are some), the participants and the countdown to the end.
        /// </summary>
        private void InitQuestionnaire(EltariaPostSdo post)
        {
            // PollInfos is cast to the shared base type so ?? can fall back to QuizzInfos. When a
            // post has both, the poll supplies the button flag and the countdown.
            EltariaPostQuestionnaireSdo questionnaire = (EltariaPostQuestionnaireSdo)post.PollInfos ?? post.QuizzInfos;
            // Each figure comes from the poll when that gives a value, otherwise from the quiz,
            // otherwise 0.
            var points = post.PollInfos?.NbPointsPoll ?? post.QuizzInfos?.NbPointsQuizz ?? 0;
            var bonuslyPoints = post.PollInfos?.BonuslyPointsPoll ?? post.QuizzInfos?.BonuslyPointsQuizz ?? 0;
            var participants = post.PollInfos?.NbParticipants ?? post.QuizzInfos?.NbParticipants ?? 0;
            // Built even when points is 0; the labels below use it only when a poll or quiz is
            // present. For example, 10 points give 10 followed by the localized points word.
            var pointsLabel = $"{points} {EmbeddedResources.Polls.TxtPoints}";

            PollLabel = post.PollInfos != null ? EmbeddedResources.Polls.TxtPollTitle : null;
            PollPointsLabel = post.PollInfos != null ? pointsLabel : null;
            // Joins the title and the points label with a dash; like the two lines above, it is
            // null when there is no poll.
            PollLabelWithPoints = post.PollInfos != null ? $"{PollLabel} - {pointsLabel}" : null;
            QuizzLabel = post.QuizzInfos != null ? QuizzStrings.TxtQuizzTitle : null;
            QuizzPointsLabel = post.QuizzInfos != null ? pointsLabel : null;
            QuizzLabelWithPoints = post.QuizzInfos != null ? $"{QuizzLabel} - {pointsLabel}" : null;

            // Points need both a positive count and the app-wide ShowPoints setting, whereas the
            // bonus points below depend only on their own count.
            ShouldDisplayPoints = points > 0 && EltariaApp.Instance.ShowPoints;
            ShouldDisplayBonuslyPoints = bonuslyPoints > 0;
            BonuslyPointsLabel = bonuslyPoints > 0 ? bonuslyPoints.ToString() : null;
            ShouldDisplayParticipants = participants > 0;
            ParticipantsLabel = participants > 0 ? participants.ToString() : null;
            // The answer button stays visible until the user has finished the poll or quiz.
            ShouldDisplayButton = questionnaire != null && !questionnaire.IsUserFinished;
            CountdownViewModel = questionnaire != null ? new CountdownViewModel(questionnaire) : null;
        }

        #endregion Constructors

        #region Commands methods

        private Task DoNavigateToCategoryCommand(CategoryLightSdo category)
        {
            // Taps are ignored while the block is loading.
            if (IsLoading)
            {
                return Task.CompletedTask;
            }

            // Opens the search screen filtered by the tapped category's name and id; the category
            // must not be null.
            var parameter = new SearchViewModel.Navigation
            {
                CategoryName = category.Name,
                CategoryId = category.Id
            };

            return EltariaApp.Instance.CurrentDevice.IsIos
                ? NavigationService.Instance.Navigate<SearchViewModel, SearchViewModel.Navigation>(parameter)
                : NavigationService.Instance.Navigate<SearchViewModel, SearchViewModel.Navigation>(parameter);
        }

        private Task DoShowUserDetailCommand(Guid? userId)
        {
            return UserProfileService.Instance.ShowUserProfile(userId);
        }

        private Task DoShowMediaGallery()
        {
            // The guard checks the post's raw MediaList, not MediasViewModels, so a post with an
            // empty MediaList never opens the gallery.
            if (!Post.MediaList.Safe().Any())
            {
                return Task.CompletedTask;
            }

            // The gallery opens full screen at the first item, with download and YouTube buttons,
            // and shows a share button only for shareable posts.
            var parameters = new MediaGalleryViewModel.Navigation(
                MediasViewModels,
                new MediaGalleryParametersBuilder()
                    .FullScreenOnly(true)
                    .ShowDownloadButton(true)
                    .ShowOpenYoutubeButton(true)
                    .ShowShareButton(Post.IsShareable)
                    .InitialIndex(0)
                    .Build());

            return NavigationService.Instance.Navigate<MediaGalleryViewModel, MediaGalleryViewModel.Navigation>(
                parameters);
        }

        private async Task DoShowMediasPdfGallery()
        {
            var docUrl = string.Empty;
            // A document URL is fetched only for posts that preview PDFs natively. With no
            // response, or without native preview, the gallery gets an empty string.
            if (IsPdfNativeIncluded)
            {
                var response = await PostService.Instance.GetDocUrl(Post.Id, CancellationToken, false);
                if (response != null)
                {
                    docUrl = response.DocUrl;
                }
            }
                
            // Unlike DoShowMediaGallery, this passes Medias.Medias itself rather than the
            // MediasViewModels copy, and has no empty-media guard.
            var parameters = new MediaGalleryViewModel.Navigation(
                Medias.Medias,
                new MediaGalleryParametersBuilder()
                    .FullScreenOnly(true)
                    .ShowDownloadButton(true)
                    .ShowOpenYoutubeButton(true)
                    .ShowShareButton(Post.IsShareable)
                    .InitialIndex(0)
                    .SetDocURl(docUrl)
                    .Build());

            await NavigationService.Instance.Navigate<MediaGalleryViewModel, MediaGalleryViewModel.Navigation>(
                parameters);
        }

        private async Task DoShowPost(PostMoblockViewModel post)
        {
            // Ignored for a null target or while this block is loading; failures go to
            // ManageViewModelException instead of escaping the command.
            if (post == null || IsLoading)
            {
                return;
            }

            try
            {
                await MoblockDetailService.Instance.ShowDetail(post, CancellationToken);
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        private async Task DoShowInternalPodcastDetail(PostMoblockViewModel post)
        {
            if (post == null || IsLoading)
            {
                return;
            }

            try
            {
                // The mandatory check must finish first, because its result is part of the
                // navigation data.
                var shouldShowMandatoryLabel =
                    await MandatoryService.Instance.IsPostMandatory(post.Post.Id, CancellationToken);
                // The busy callback does nothing, so this block shows no progress while the detail
                // opens.
                await PostDetailService.Instance.ShowDetail(PostDetailNavigation.Create(post, post.BookmarkInfos,
                    null, null, null, true, false, shouldShowMandatoryLabel), (bool isBusy) => { }, false,
                    CancellationToken);
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }
        
        private async Task DoPlayPodcast()
        {
            // Needs a post with at least one audio file; otherwise the tap does nothing.
            if (Post is not { AudioFiles: not null } || !Post.AudioFiles.Any())
            {
                return;
            }

            // This method never changes AudioState itself. It only starts, pauses or resumes
            // playback, and the new state arrives through CheckIfIsCurrentlyPlayingPodCast.
            switch (AudioState)
            {
                case PodcastStateEnum.AwaitingPlay:
                    // Set before playback starts; CheckIfIsCurrentlyPlayingPodCast clears it.
                    IsLoadingAudio = true;
                    // Only the first audio file is played. The track takes the post's title, the
                    // first media image and the account name, and any of these may be null.
                    var audioFileCurrentPodcast = Post.AudioFiles.FirstOrDefault().ToViewModel(Post.Id);
                    audioFileCurrentPodcast.TrackName = Post.Title;
                    var imageUrl = Post.MediaList?.FirstOrDefault()?.Image?.Url;
                    audioFileCurrentPodcast.ImageUrl = imageUrl;
                    audioFileCurrentPodcast.SocialAccountName = Post.SocialAccountDisplayName;

                    AudioService.Instance.PlayAudioFile(audioFileCurrentPodcast);
                    break;
                case PodcastStateEnum.Playing:
                    XService.Instance.GlobalPlayerClient.PausePlayer();
                    break;
                case PodcastStateEnum.Paused:
                    XService.Instance.GlobalPlayerClient.ResumePlayer();
                    break;
            }
        }

        private Task DoShowWebPageForUrl(string url)
        {
            try
            {
                // Errors from opening the browser are logged and swallowed, and the returned task
                // is always already completed.
                XService.Instance.WebBrowser.ShowWebPage(url);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            return Task.CompletedTask;
        }

        #endregion Commands methods
        
        #region Public methods
        
        public void CheckIfIsCurrentlyPlayingPodCast(AudioSessionState state, Guid? postId)
        {
            // The loading flag is cleared for every state, including updates about another post.
            IsLoadingAudio = false;
            
            // Playing or paused counts only when the session's post id matches this post. Anything
            // else, such as another post starting to play, resets this block to the play label.
            // When Post and postId are both null, the ids compare equal.
            if (state == AudioSessionState.Playing && postId == Post?.Id)
            {
                AudioStateBtnText = PostStrings.TxtPausePodcastBtnLabel;
                AudioState = PodcastStateEnum.Playing;
            }
            else if (state == AudioSessionState.Paused && postId == Post?.Id)
            {
                AudioStateBtnText = PostStrings.TxtResumePodcastBtnLabel;
                AudioState = PodcastStateEnum.Paused;
            }
            else
            {
                AudioStateBtnText = PostStrings.TxtPlayPodcastBtnLabel;
                AudioState = PodcastStateEnum.AwaitingPlay;
            }
        }

        #endregion Public methods
    }
}
