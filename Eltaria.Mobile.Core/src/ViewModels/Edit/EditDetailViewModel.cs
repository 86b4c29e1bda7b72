/*
 * Drives the edit screen for an existing user post: it loads the post, its channel and category
 * choices and its mention list, and lets the user change title, description, channels, categories,
 * publication dates and the share flag. PrepareImpl stores the navigation parameter, and
 * Initialize then runs InitializeLogic and LoadPost, which fill the bound properties and work out
 * which action buttons show from the post state and the user's admin rights. Saving goes through
 * ValidateDataForSave, then EditUgc or ValidateUgc, which send a payload built by
 * GetContentCreationSdo. MentionBox.Instance is shared state: loading fills its UserMentions,
 * saving reads them, and leaving through Close cleans it up.
 */
using Eltaria.DataObject.Content.UserContent;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Media.MediaAccess;
using Eltaria.DataObject.Post.Detail.Blocks;
using Eltaria.Mobile.Core.CrossPlugins.Autolink;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Core.Controls.MentionBox;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Services.Channels;
using Eltaria.Mobile.Core.Services.Context;
using Eltaria.Mobile.Core.Services.Navigation;
using static Eltaria.Mobile.Core.Services.Navigation.NavigationResults;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Search;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminContent;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Channels;
using Eltaria.Mobile.Core.ViewModels.Dialogs;
using Eltaria.Mobile.Core.ViewModels.Edit.Results;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Eltaria.Mobile.Core.ViewModels.Ugc;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;
using Eltaria.Mobile.EmbeddedResources;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Ugc;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;
using Eltaria.DataObject.Content;
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.DataObject.PrivacySettings;
using Eltaria.DataObject.SocialNetwork;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Dialogs.Results;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Links;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Mention;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Extensions.Posts;
using Eltaria.Mobile.Core.Services.Notifications.Messages;

namespace Eltaria.Mobile.Core.ViewModels.Edit
{
    /// <summary>
    /// Edit-screen view model for one post, with PostNavigation as its input and EditPostResult as
    /// the value it returns to the caller when it closes after a delete, archive, save or publish.
    /// </summary>
    public class EditDetailViewModel : EditDetailBase<EditDetailViewModel.PostNavigation, EditPostResult>
    {
        #region Fields

        private string _date;
        private string _originalLinkHtml;
        private bool _shouldDisplayOfficialIcon;
        private List<PostDetailBlockViewModel> _blocks;
        private bool _shouldDisplayMediaCount;
        private bool _shouldDisplayMultiPhotos;

        private bool _shouldDisplayAdminButtons;
        private bool _shouldDisplayArchiveBtn;
        private bool _shouldDisplaySaveBtn;
        private bool _shouldDisplayDeleteBtn;
        private bool _shouldDisplayPublishBtn;
        private bool _shouldDisplayRefuseBtn;
        private bool _shouldDisplayDraftBtn;

        private bool _canSelectCategories;
        private bool _hasCategories;
        private bool _hasChannels;

        private List<TagElementViewModel> _selectedChannels;
        private List<TagElementViewModel> _selectedCategories;

        private SocialNetworkNameSdo _socialNetwork;

        private string _postNetworkName;

        private bool _shouldShowDeletePostButton;
        private bool _shouldDisplayCampaign;

        private bool _postHasLink;
        private string _mainImageUrl;

        private string _reason;
        private string _lastStateAuthor;
        private PostSocStateSdo _state;

        private bool _isShareable;

        /// <summary>
        /// Set by PrepareImpl before Initialize runs. LoadPost reads _navigation.Post without a
        /// null check, so the screen has to be opened with a parameter.
        /// </summary>
        private PostNavigation _navigation;

        #endregion


        #region Properties

        

        /// <summary>
        /// Relative submission time text, filled from the post header in LoadPost.
        /// </summary>
        public string Date
        {
            get => _date;
            set => SetProperty(ref _date, value);
        }

        /// <summary>
        /// Unlike the SetProperty setters in this class, this setter raises change notification on
        /// every assignment, even when the value is the same.
        /// </summary>
        public string OriginalLinkHtml
        {
            get => _originalLinkHtml;
            set
            {
                _originalLinkHtml = value;
                RaisePropertyChanged(() => OriginalLinkHtml);
            }
        }

        public bool ShouldDisplayOfficialIcon
        {
            get => _shouldDisplayOfficialIcon;
            private set
            {
                _shouldDisplayOfficialIcon = value;
                RaisePropertyChanged(() => ShouldDisplayOfficialIcon);
            }
        }

        /// <summary>
        /// Editable title and description blocks. LoadPost builds them in the private field first
        /// and then assigns them here through ParseMentions, so bindings see the list with mentions
        /// already parsed.
        /// </summary>
        public List<PostDetailBlockViewModel> Blocks
        {
            get => _blocks;
            set
            {
                _blocks = value;
                RaisePropertyChanged(() => Blocks);
            }
        }

        /// <summary>
        /// True when the media list reports images beyond the ones shown. For example, a
        /// RemainingCount of 3 gives true, and 0 gives false.
        /// </summary>
        public bool ShouldDisplayMediaCount
        {
            get => _shouldDisplayMediaCount;
            set => SetProperty(ref _shouldDisplayMediaCount, value);
        }

        public bool ShouldDisplayMultiPhotos
        {
            get => _shouldDisplayMultiPhotos;
            set
            {
                _shouldDisplayMultiPhotos = value;
                RaisePropertyChanged(() => ShouldDisplayMultiPhotos);
            }
        }

        public bool ShouldDisplayAdminButtons
        {
            get => _shouldDisplayAdminButtons;
            set => SetProperty(ref _shouldDisplayAdminButtons, value);
        }

        public bool ShouldDisplayArchiveBtn
        {
            get => _shouldDisplayArchiveBtn;
            set => SetProperty(ref _shouldDisplayArchiveBtn, value);
        }

        public bool ShouldDisplaySaveBtn
        {
            get => _shouldDisplaySaveBtn;
            set => SetProperty(ref _shouldDisplaySaveBtn, value);
        }

        public bool ShouldDisplayDeleteBtn
        {
            get => _shouldDisplayDeleteBtn;
            set => SetProperty(ref _shouldDisplayDeleteBtn, value);
        }

        public bool ShouldDisplayPublishBtn
        {
            get => _shouldDisplayPublishBtn;
            set => SetProperty(ref _shouldDisplayPublishBtn, value);
        }

        public bool ShouldDisplayRefuseBtn
        {
            get => _shouldDisplayRefuseBtn;
            set => SetProperty(ref _shouldDisplayRefuseBtn, value);
        }

        public bool ShouldDisplayDraftBtn
        {
            get => _shouldDisplayDraftBtn;
            set => SetProperty(ref _shouldDisplayDraftBtn, value);
        }

        /// <summary>
        /// Admins may select categories regardless of the selected channels. Otherwise this depends
        /// on whether the current channel selection yields any available categories.
        /// </summary>
        public bool CanSelectCategories
        {
            get => _canSelectCategories;
            private set
            {
                _canSelectCategories = value;
                RaisePropertyChanged(() => CanSelectCategories);
            }
        }


        public bool HasCategories
        {
            get => _hasCategories;
            private set
            {
                _hasCategories = value;
                RaisePropertyChanged(() => HasCategories);
            }
        }

        public bool HasChannels
        {
            get => _hasChannels;
            private set
            {
                _hasChannels = value;
                RaisePropertyChanged(() => HasChannels);
            }
        }

        /// <summary>
        /// Channels picked for the post. DidUpdateDatas compares their ids with Post.ChannelIds,
        /// and the payload sends them as ChannelIds.
        /// </summary>
        public List<TagElementViewModel> SelectedChannels
        {
            get => _selectedChannels;
            set
            {
                _selectedChannels = value;
                RaisePropertyChanged(() => SelectedChannels);
            }
        }

        public List<TagElementViewModel> SelectedCategories
        {
            get => _selectedCategories;
            set
            {
                _selectedCategories = value;
                RaisePropertyChanged(() => SelectedCategories);
            }
        }

        public SocialNetworkNameSdo SocialNetwork
        {
            get => _socialNetwork;
            set
            {
                _socialNetwork = value;
                RaisePropertyChanged(() => SocialNetwork);
            }
        }

        public string PostNetworkName
        {
            get => _postNetworkName;
            set => SetProperty(ref _postNetworkName, value);
        }

        public bool ShouldShowDeletePostButton
        {
            get => _shouldShowDeletePostButton;
            private set
            {
                _shouldShowDeletePostButton = value;
                RaisePropertyChanged(() => ShouldShowDeletePostButton);
            }
        }

        public bool ShouldDisplayCampaign
        {
            get => _shouldDisplayCampaign;
            private set
            {
                _shouldDisplayCampaign = value;
                RaisePropertyChanged(() => ShouldDisplayCampaign);
            }
        }

        public bool PostHasLink
        {
            get => _postHasLink;
            set => SetProperty(ref _postHasLink, value);
        }

        public string MainImageUrl
        {
            get => _mainImageUrl;
            set => SetProperty(ref _mainImageUrl, value);
        }

        public string Reason
        {
            get => _reason;
            set => SetProperty(ref _reason, value);
        }

        public string LastStateAuthor
        {
            get => _lastStateAuthor;
            set => SetProperty(ref _lastStateAuthor, value);
        }

        /// <summary>
        /// Moderation state taken from the navigation publish infos, not from the post.
        /// InitializeLogic reads it to decide whether deletion may be offered.
        /// </summary>
        public PostSocStateSdo State
        {
            get => _state;
            set => SetProperty(ref _state, value);
        }

        public bool IsShareable
        {
            get => _isShareable;
            set => SetProperty(ref _isShareable, value);
        }
        #endregion

        public string ContentCreatedByLabel => Eltaria.Mobile.EmbeddedResources.Admin.TxtAdminContentCreatedByLabel;

        public string RefuseContentButtonText => EmbeddedResources.Admin.TxtAdminContentRefuseButton;

        public string PublishContentButtonText => EmbeddedResources.Admin.TxtAdminContentPublishButton;
        public string ContentWaitingForValidationLabel => EmbeddedResources.Admin.TxtAdminContentWaitingForValidationLabel;

        /// <summary>
        /// Publishing needs at least one selected channel only when IsChannelRequired is set, and
        /// never while a publish or the first load is running. For example, with IsChannelRequired
        /// true and no channels selected it is false. With IsChannelRequired false it depends only
        /// on the two busy flags.
        /// </summary>
        public bool CanPublish => ((IsChannelRequired && SelectedChannels.Any()) || !IsChannelRequired) && !IsPublishing && !IsInitializing;

        /// <summary>
        /// Navigation parameter for this screen. Its setters are private, so instances come only
        /// from Create. IsAdmin here is a flag from the caller, checked apart from the current
        /// user's profile IsAdmin when the button set is chosen.
        /// </summary>
        public class PostNavigation
        {
            public bool CommentsRequested { get; private set; }
            public bool IsAdmin { get; private set; }

            public EltariaPostSdo Post { get; private set; }

            public PublicationInfos PublishInfos { get; private set; }
            
            public static PostNavigation Create(EltariaPostSdo post, PublicationInfos publishInfos, bool commentsRequested, bool isAdmin)
            {
                return new PostNavigation
                {
                    Post = post,
                    CommentsRequested = commentsRequested,
                    PublishInfos = publishInfos,
                    IsAdmin = isAdmin
                };
            }
        }
        #region Commands

        /// <summary>
        /// Each of these command properties builds a new command instance every time it is read.
        /// </summary>
        public IMvxCommand ShowPostLinkCommand => new MvxCommand(DoShowPostLinkCommand);

        public IMvxAsyncCommand ShowBeginDateTimePickerCommand => new MvxAsyncCommand(DoShowBeginDateTimePicker);

        public IMvxAsyncCommand ShowEndDateTimePickerCommand => new MvxAsyncCommand(DoShowEndDateTimePicker);

        public IMvxCommand ResetEndDateCommand => new MvxCommand(DoResetEndDate);

        public IMvxAsyncCommand ShowCategorySelectorCommand => new MvxAsyncCommand(DoShowCategorySelector);

        public IMvxAsyncCommand ShowChannelSelectorCommand => new MvxAsyncCommand(DoShowChannelSelector);

        public IMvxAsyncCommand DeletePostCommand => new MvxAsyncCommand(DoDeletePost);

        public IMvxAsyncCommand ArchivePostCommand => new MvxAsyncCommand(DoArchivePost);

        public IMvxAsyncCommand SavePostCommand => new MvxAsyncCommand(DoSavePost);

        public IMvxAsyncCommand SaveDraftCommand => new MvxAsyncCommand(DoSaveDraft);

        /// <summary>
        /// Runs the mention re-parse used when the description is edited as plain text. After it
        /// runs, saving fills the mentions back into the description text.
        /// </summary>
        public IMvxAsyncCommand UpdateMentionsForNoRichTextCommand => new MvxAsyncCommand(UpdateMentionsForNoRichText);
        
        /// <summary>
        /// Becomes true on the first run of UpdateMentionsForNoRichText and is never set back to
        /// false. GetContentCreationSdo and SetTemporaryPostDatas read it to decide whether to fill
        /// MentionBox mentions into the description.
        /// </summary>
        bool _noRichText;

        #endregion


        public override async Task Initialize()
        {
            await InitializeLogic();
        }

        /// <summary>
        /// The base hook does nothing on this screen, so no social action buttons view model is
        /// created for the post being edited.
        /// </summary>
        protected override void CreateSocialActionButtonsViewModel(Guid postId)
        {
            
        }

        protected override void PrepareImpl(PostNavigation parameter)
        {
            _navigation = parameter;
        }

        /// <summary>
        /// The order of these steps matters. Publish infos have to set State before the delete
        /// check reads it. IsInitializing stays true across LoadPost, which keeps CanPublish false
        /// until loading ends.
        /// </summary>
        private async Task InitializeLogic()
        {
            IsInitializing = true;
            ShouldDisplayAdminButtons = _navigation?.IsAdmin ?? false;
            InitPublishInfos();
            
            // The delete button shows only if the state passes IsUgcListDelete and the company
            // privacy setting NegativeContentsCanBeDeleted is also on. If the first test fails,
            // the setting is never fetched.
            bool showDeleteButton = State.IsUgcListDelete();
            
            if (showDeleteButton)
            {
                showDeleteButton = await ApplicationContextService.Instance.GetCompanyPrivacyBoolSetting(PrivacySettingNameSdo.NegativeContentsCanBeDeleted);
            }
            
            ShouldShowDeletePostButton = showDeleteButton;
            
            await LoadPost();

            ShouldDisplayMediaIcon = Post.IsMedia;
            
            IsInitializing = false;
        }

        /// <summary>
        /// When no publish infos were passed, Reason, State and LastStateAuthor keep their
        /// defaults.
        /// </summary>
        private void InitPublishInfos()
        {
            if (_navigation?.PublishInfos != null)
            {
                Reason = _navigation.PublishInfos.RefuseReason;
                State = _navigation.PublishInfos.State;
                LastStateAuthor = _navigation.PublishInfos.LastStateAuthor;
            }
        }
        
        /// <summary>
        /// Fills every bound property from the navigation post. IsLoading and IsBusy stay set until
        /// the finally block, and that block still runs when the ToModerate branch returns early.
        /// Any exception is passed to ManageViewModelException and does not reach the caller.
        /// </summary>
        private async Task LoadPost()
        {
            IsLoading = IsBusy = true;

            try
            {
                if (_navigation.Post != null)
                {
                    // Starts from an empty mention list, which ParseMentions fills further down
                    // before the mentions are resolved to users.
                    Mentions = new List<MentionInfos>();

                    Post = _navigation.Post;

                    // Only validated posts are fetched again by id. If the fetch returns null, the
                    // post passed in through navigation is kept.
                    if (Post.State == PostSocStateSdo.validated)
                    {
                        var fullPost = await PostService.Instance.GetByIdAsync(Post.Id, CancellationToken);

                        Post = fullPost ?? Post;
                    }

                    if (Post == null)
                    {
                        IsBusy = IsLoading = false;
                        return;
                    }

                    MainImageUrl = Post.GetImageUrl(MediaSize.Small);

                    PostHasLink = !Post.Url().IsNullOrWhiteSpace();

                    // Picks a media list conversion by video kind. Native players are tried first,
                    // then embedded players, then a plain image list. Every branch uses the small
                    // image size.
                    if (Post.MediaList != null)
                    {
                        if (Post.HasNativeVideo())
                        {
                            Medias = Post.MediaList.Safe().ToMediaListViewModel(Post.NativeMediaPlayers, Post.GetImageUrl(MediaSize.Small), MediaSize.Small);
                        }
                        else if (Post.HasEmbeddedVideo())
                        {
                            Medias = Post.MediaList.Safe().ToMediaListViewModel(Post.EmbedMediaPlayers, Post.GetImageUrl(MediaSize.Small), MediaSize.Small);
                        }
                        else
                        {
                            Medias = Post.MediaList.Safe().ToMediaListViewModel(Post.GetImageUrl(MediaSize.Small), MediaSize.Small);
                        }

                        ShouldDisplayMediaCount = Medias?.RemainingCount > 0;
                    }

                    VideoPlayerParams = SetVideoPlayerParams();

                    ShouldDisplayCampaign = Post.HasCampaign();

                    PostNetworkName = Post.Header?.HeaderName;

                    SocialNetwork = Post.SocialNetwork();

                    // Yields null when the post has no header, so the date label stays empty.
                    Date = Post.Header?.SubmissionDate.TimeAgoLocal();

                    ShouldDisplayOfficialIcon = Post.Header?.IsOfficial ?? false;

                    // Counts as edito only for a link-referenced post whose social network is
                    // eltaria.
                    IsEdito = Post.PostSocType == PostSocTypeSdo.LinkReferenced && Post.SocialNetwork() == SocialNetworkNameSdo.eltaria;

                    // Evaluates to false when Medias is null, because the lifted comparison with
                    // null is false. It holds the same value as ShouldDisplayMediaCount whenever
                    // the media list exists.
                    ShouldDisplayMultiPhotos = Medias?.RemainingCount > 0;

                    OriginalLinkHtml = Post.Url();

                    SelectedCategories = Post.CategoryList?.ToTagElementViewModels().ToList();
                    
                    CanSelectCategories = EltariaApp.Instance.CurrentUserProfile.IsAdmin || SelectedChannels?.Any() == true;

                    HasCategories = SelectedCategories?.Any() == true;

                    // Dates are shown in local time and converted back to UTC in
                    // GetContentCreationSdo.
                    BeginDate = Post.PublicationDate.ToLocalTime();

                    // DateTime.MinValue marks "no end date". For example, a post with a null
                    // EndDate loads as MinValue, DidUpdateDatas treats that as unchanged, and the
                    // payload sends it as a null end date.
                    EndDate = Post.EndDate?.ToLocalTime() ?? DateTime.MinValue;

                    IsShareable = Post.IsShareable;

                    var createContentInfos = await UserService.Instance.GetCreateContentInfos(CancellationToken);

                    var type = Post.ToCreateContentUgcTypeSdo();

                    // UGC settings are looked up by the creation type derived from the post. If no
                    // entry matches, FirstOrDefault returns the default pair and ugcSettings is
                    // null.
                    var ugcSettings = createContentInfos.UgcSettings?.FirstOrDefault(s => s.Key == type).Value;

                    List<ChannelSdo> channelsList = new List<ChannelSdo>();

                    // Non-admins can choose only among the channels the settings allow for this
                    // type, sorted by name. A missing settings entry gives an empty list.
                    channelsList = ugcSettings?.AvailableChannels?.Safe().OrderBy(ch => ch.Name).ToList() ?? new List<ChannelSdo>();

                    // Only channels that are both available and already on the post start out
                    // selected, so a post channel missing from the available list is dropped from
                    // the selection.
                    SelectedChannels = channelsList.Where(c => Post.ChannelIds.Contains(c.Id)).ToTagElementViewModels().ToList();

                    // Categories come from the settings, filtered by the post's current channel
                    // ids.
                    Categories = new ObservableCollection<CategoryLightSdo>(ugcSettings.GetAvailableCategories(Post.ChannelIds));

                    // These assignments replace the values set a few lines above, now that the
                    // filtered category list is known.
                    CanSelectCategories = Categories.Any();
                    HasCategories = Categories.Any();

                    Channels = new ObservableCollection<ChannelSdo>(channelsList);
                    HasChannels = Channels?.Any() == true;


                    _blocks = new List<PostDetailBlockViewModel>();

                    // SimplifiedConsult posts get no title block, so their only editable block is
                    // the description, labelled as an idea.
                    if (Post.PostSocType != PostSocTypeSdo.SimplifiedConsult)
                    {
                        _blocks.Add(new PostDetailBlockViewModel
                        {
                            Block = new EltariaPostDetailTitleBlockSdo
                            {
                                Title = Post.Title
                            },
                            BlockTitle = EmbeddedResources.Ugc.TxtEditTitleLabel,
                            Type = EltariaPostDetailBlockTypeSdo.Title,
                        });
                    }

                    // The description text comes from the internal content record, which carries
                    // LongDescWithMentions, and not from the post detail text.
                    var internalContentPost = await InternalContentService.Instance.GetInternalContentPostAsync(Post.Id, false, Post.PostSocContentId, CancellationToken);

                    _blocks.Add(new PostDetailBlockViewModel
                    {
                        Block = new EltariaPostDetailRichTextBlockSdo
                        {

                            Text = internalContentPost.LongDescWithMentions
                        },

                        BlockTitle = Post.PostSocType == PostSocTypeSdo.SimplifiedConsult ? EmbeddedResources.Ugc.TxtEditIdeaLabel : EmbeddedResources.Ugc.TxtEditDescLabel,
                        Type = EltariaPostDetailBlockTypeSdo.RichText,
                    });

                    // ParseMentions returns the blocks to bind and fills the Mentions list passed
                    // in. The loop below depends on that list.
                    Blocks = ParseMentions(_blocks, Mentions);

                    var mentions = new List<UserMention>();
                    
                    // Each parsed mention is resolved by searching users by full name and keeping
                    // only the result with the same user id. For example, a mention of a name that
                    // now matches other users but not the stored id is dropped. The resolved
                    // mentions then replace the shared MentionBox list.
                    foreach (var mention in Mentions)
                    {
                        var u = (await SearchService.Instance.SearchUsers(
                            CancellationToken,
                            mention.UserFullname,
                            MentionBox.MaxResultNumberForSearch)).FirstOrDefault(u => u.Id == mention.UserId);

                        if (u != null)
                        {
                            mentions.Add(SearchService.Instance.CreateUserMention(mention.StartIndex, u));
                        }
                    }

                    MentionBox.Instance.UserMentions = mentions;

                    // The attached files button shows if either the post or its internal content
                    // has any related media or attachments.
                    if (Post != null && Post.RelatedMedias.Safe().Any())
                    {
                        ShouldShowAttachedFilesButton = true;
                    }
                    else if (internalContentPost != null && internalContentPost.MediasAttachments.Safe().Any())
                    {
                        ShouldShowAttachedFilesButton = true;
                    }
                    else
                    {
                        ShouldShowAttachedFilesButton = false;
                    }

                    if (Post != null)
                    {
                        var isAdmin = EltariaApp.Instance.CurrentUserProfile.IsAdmin;

                        // Validated posts offer only Save, plus Archive. Archive is always shown
                        // to admins, whether from the profile or the navigation flag. Other users
                        // get it only when the company setting ValidatedContentsCanBeFrozen is on.
                        if (Post.State == PostSocStateSdo.validated)
                        {
                            if (isAdmin || _navigation.IsAdmin)
                            {
                                ShouldDisplayArchiveBtn = true;
                            }
                            else
                            {
                                bool boolSetting = await ApplicationContextService.Instance.GetCompanyPrivacyBoolSetting(PrivacySettingNameSdo.ValidatedContentsCanBeFrozen);

                                ShouldDisplayArchiveBtn = boolSetting;
                            }


                            ShouldDisplaySaveBtn = true;
                            ShouldDisplayDeleteBtn = false;
                            ShouldDisplayRefuseBtn = false;
                            ShouldDisplayPublishBtn = false;
                            ShouldDisplayDraftBtn = false;
                        }
                        else if (Post.State == PostSocStateSdo.archived || Post.State == PostSocStateSdo.refused)
                        {
                            ShouldDisplayArchiveBtn = false;
                            ShouldDisplaySaveBtn = false;
                            ShouldDisplayDeleteBtn = true;
                            ShouldDisplayRefuseBtn = false;
                            ShouldDisplayPublishBtn = isAdmin;
                            ShouldDisplayDraftBtn = false;
                        }
                        else if (Post.State == PostSocStateSdo.ToModerate)
                        {
                            // Example for ToModerate: an admin, by navigation flag, reviewing
                            // another user's post sees Save, Refuse and Publish. A non-admin
                            // creator sees Save and Delete, plus Draft when the subtype is Idea,
                            // and no Publish.
                            ShouldDisplayArchiveBtn = false;
                            ShouldDisplaySaveBtn = !isAdmin || (_navigation.IsAdmin && Post.PostSocCreatorId != EltariaApp.Instance.CurrentUserProfile.User.Id);
                            ShouldDisplayDeleteBtn = Post.PostSocCreatorId == EltariaApp.Instance.CurrentUserProfile.User.Id;
                            ShouldDisplayRefuseBtn = _navigation.IsAdmin && Post.PostSocCreatorId != EltariaApp.Instance.CurrentUserProfile.User.Id;
                            ShouldDisplayPublishBtn = _navigation.IsAdmin || (isAdmin && Post.PostSocCreatorId == EltariaApp.Instance.CurrentUserProfile.User.Id);
                            ShouldDisplayDraftBtn = Post.PostSocSubType == PostSocSubtypeSdo.Idea && Post.PostSocCreatorId == EltariaApp.Instance.CurrentUserProfile.User.Id;

                            // Non-admins keep the channel and category lists built from the UGC
                            // settings. Only admins go on to load the wider channel list.
                            if (!isAdmin && !_navigation.IsAdmin)
                            {
                                return;
                            }

                            // Admins get every channel usable for this display type, minus the
                            // buzz, my-Eltaria, news and bookmark channels. The selection is
                            // rebuilt against that wider list.
                            var postDisplayType = Post.PostSocType.Value.EvaluatePostDisplayType(Post.PostSocSubType, Post.TargetNework);

                            var channlesList = await ChannelsService.Instance.GetAllForPostEdit(postDisplayType, CancellationToken);

                            channelsList = channlesList?.Cast<ChannelSdo>().Except(channlesList?.Where(c => c.IsBuzzChannel || c.IsMyEltariaChannel || c.IsNewsChannel || c.IsMyBookmarksChannel).ToList()).ToList();

                            Channels = new ObservableCollection<ChannelSdo>(channelsList);

                            SelectedChannels = Channels.Where(c => Post.ChannelIds.Contains(c.Id)).ToTagElementViewModels().ToList();

                            // The admin category list comes straight from the settings, with no
                            // filtering by channel.
                            Categories = new ObservableCollection<CategoryLightSdo>(ugcSettings.AvailableCategories);

                            CanSelectCategories = Categories.Any();
                            HasCategories = Categories.Any();
                        }
                        else if (Post.State == PostSocStateSdo.validated)
                        {
                            ShouldDisplayArchiveBtn = false;
                            ShouldDisplaySaveBtn = false;
                            ShouldDisplayDeleteBtn = true;
                            ShouldDisplayRefuseBtn = false;
                            ShouldDisplayPublishBtn = true;
                            ShouldDisplayDraftBtn = Post.PostSocSubType == PostSocSubtypeSdo.Idea;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
            finally
            {
                IsLoading = IsBusy = false;
            }
        }

        /// <summary>
        /// Parses mentions again from the current blocks in plain-text mode and rebuilds the shared
        /// MentionBox list with the same name search and id match that LoadPost uses.
        /// </summary>
        private async Task UpdateMentionsForNoRichText()
        {
            _noRichText = true;

            MentionParser parser = new MentionParser();

            Mentions = new List<MentionInfos>();

            ParseMentions(_blocks, Mentions, _noRichText);

            var mentions = new List<UserMention>();

            foreach (var mention in Mentions)
            {
                var u = (await SearchService.Instance.SearchUsers(
                    CancellationToken,
                    mention.UserFullname,
                    MentionBox.MaxResultNumberForSearch)).FirstOrDefault(u => u.Id == mention.UserId);
                        
                if (u != null)
                {
                    mentions.Add(SearchService.Instance.CreateUserMention(mention.StartIndex, u));
                }
            }
            
            MentionBox.Instance.UserMentions = mentions;
        }

        /// <summary>
        /// Opens the post URL in the browser. Any failure is only logged, so the command never
        /// throws to the view.
        /// </summary>
        private void DoShowPostLinkCommand()
        {
            try
            {
                XService.Instance.WebBrowser.ShowWebPage(Post.Url());
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }
        
        /// <summary>
        /// Opens the channel popup with the available and selected channels. A null result, meaning
        /// the popup was dismissed, leaves everything as it was.
        /// </summary>
        private async Task DoShowChannelSelector()
        {
            var result = await NavigationService.Instance.Navigate<ChannelsCategoriesPopupViewModel,
                ChannelsCategoriesPopupViewModel.Navigation, ChannelsCategoriesPopupViewModel.Result>(
                new ChannelsCategoriesPopupViewModel.Navigation(Channels,
                    new MvxObservableCollection<ChannelSdo>(SelectedChannels.Safe().Select(c => c.Channel)), null,
                    null, ChannelsCategoriesPopupViewModel.PopupType.Channels));

            if (result != null)
            {
                if (result.SelectedChannels?.Any() == true)
                {
                    var selectedChannels = new List<TagElementViewModel>();

                    foreach (var channel in result.SelectedChannels)
                    {
                        selectedChannels.Add(new TagElementViewModel(channel));
                    }

                    SelectedChannels = selectedChannels;

                    // The settings are fetched again so the category list can follow the new
                    // channel selection.
                    var createContentInfos = await UserService.Instance.GetCreateContentInfos(CancellationToken);

                    var type = Post.ToCreateContentUgcTypeSdo();
                    
                    var ugcSettings = createContentInfos.UgcSettings?.FirstOrDefault(s => s.Key == type).Value;

                    // Non-admins see only the categories of the chosen channels. Admins get the
                    // full list, and their flags are only ever set to true here, never back to
                    // false.
                    if (!EltariaApp.Instance.CurrentUserProfile.IsAdmin)
                    {
                        Categories = new ObservableCollection<CategoryLightSdo>(ugcSettings.GetAvailableCategories(SelectedChannels.Safe().Select(c => c.Channel.Id).ToArray()));
                        CanSelectCategories = Categories.Any();
                        HasCategories = Categories.Any();
                    }
                    else
                    {
                        Categories = new ObservableCollection<CategoryLightSdo>(ugcSettings.AvailableCategories);

                        if (Categories.Any())
                        {
                            CanSelectCategories = true;
                            HasCategories = true;
                        }
                    }

                    // Selected categories that are no longer in the available list are removed.
                    // For example, after switching to a channel that lacks a category, that
                    // category is deselected.
                    SelectedCategories = SelectedCategories.Safe().Where(c => Categories.Contains(c.Category)).ToList();

                    if (SelectedCategories.Any())
                    {
                        HasCategories = true;
                    }
                }
                else
                {
                    // Clearing every channel clears the selected categories for all users. Only
                    // non-admins also lose the category list and the ability to pick one.
                    SelectedChannels = new List<TagElementViewModel>();

                    if (!EltariaApp.Instance.CurrentUserProfile.IsAdmin)
                    {
                        Categories = new MvxObservableCollection<CategoryLightSdo>();
                        CanSelectCategories = false;
                        HasCategories = false;
                    }

                    SelectedCategories = new List<TagElementViewModel>();
                }
            }
        }

        /// <summary>
        /// Opens the same popup in category mode with the current Categories and selection. An
        /// empty result clears the selection, and a dismissal leaves it unchanged.
        /// </summary>
        private async Task DoShowCategorySelector()
        {
            var result = await NavigationService.Instance.Navigate<ChannelsCategoriesPopupViewModel,
                ChannelsCategoriesPopupViewModel.Navigation, ChannelsCategoriesPopupViewModel.Result>(
                new ChannelsCategoriesPopupViewModel.Navigation(default, default, Categories,
                    new MvxObservableCollection<CategoryLightSdo>(SelectedCategories.Safe().Select(c => c.Category)),
                    ChannelsCategoriesPopupViewModel.PopupType.Categories));

            if (result != null)
            {
                if (result.SelectedCategories?.Any() == true)
                {
                    var selectedCategories = new List<TagElementViewModel>();

                    foreach (var category in result.SelectedCategories)
                    {
                        selectedCategories.Add(new TagElementViewModel(category));
                    }

                    SelectedCategories = selectedCategories;
                }
                else
                {
                    SelectedCategories = new List<TagElementViewModel>();
                }
            }
        }
        
        /// <summary>
        /// Asks for a date and then a time, and stores them together as the new begin date.
        /// Cancelling either picker leaves BeginDate unchanged, and a default date from the first
        /// picker counts as a cancel.
        /// </summary>
        private async Task DoShowBeginDateTimePicker()
        {
            var initialTime = BeginDate.TimeOfDay;

            var dateResult = await NavigationService.Instance.Navigate<NewDatePickerViewModel, NewDatePickerViewModel.Navigation, DateTimeResult>(new NewDatePickerViewModel.Navigation
            {
                InitialDate = BeginDate.Date
            });

            if (dateResult == null || dateResult.Value == default(DateTime)) return;

            var timeResult = await NavigationService.Instance.Navigate<NewTimePickerViewModel, NewTimePickerViewModel.Navigation, TimeSpanResult>(new NewTimePickerViewModel.Navigation
            {
                InitialTime = initialTime
            });

            if (timeResult == null) return;

            var dateTimeResult = dateResult.Value;

            var timeSpanResult = timeResult.Value;

            // The date parts come from the date picker and the hours, minutes and seconds from the
            // time picker. Any sub-second part is dropped.
            BeginDate = new DateTime(dateTimeResult.Year, dateTimeResult.Month, dateTimeResult.Day, timeSpanResult.Hours, timeSpanResult.Minutes, timeSpanResult.Seconds);
        }

        private async Task DoShowEndDateTimePicker()
        {
            // When no end date later than the begin date is set, the pickers start 15 minutes
            // after the begin date. For example, BeginDate 10:00 with EndDate MinValue opens at
            // 10:15 on the begin day. An EndDate of 12:00 opens at 12:00.
            var initialTime = (EndDate > BeginDate ? EndDate : BeginDate.AddMinutes(15)).TimeOfDay;

            var dateResult = await NavigationService.Instance.Navigate<NewDatePickerViewModel, NewDatePickerViewModel.Navigation, DateTimeResult>(new NewDatePickerViewModel.Navigation
            {
                InitialDate = (EndDate > BeginDate ? EndDate : BeginDate.AddMinutes(15)).Date
            });

            if (dateResult == null || dateResult.Value == default(DateTime)) return;

            var timeResult = await NavigationService.Instance.Navigate<NewTimePickerViewModel, NewTimePickerViewModel.Navigation, TimeSpanResult>(new NewTimePickerViewModel.Navigation
            {
                InitialTime = initialTime
            });

            if (timeResult == null) return;

            var dateTimeResult = dateResult.Value;

            var timeSpanResult = timeResult.Value;

            EndDate = new DateTime(dateTimeResult.Year, dateTimeResult.Month, dateTimeResult.Day, timeSpanResult.Hours, timeSpanResult.Minutes, timeSpanResult.Seconds);
        }

        /// <summary>
        /// Puts back the MinValue marker, so the payload is sent with no end date.
        /// </summary>
        private void DoResetEndDate()
        {
            EndDate = DateTime.MinValue;
        }

        /// <summary>
        /// Asks for confirmation only when DidUpdateDatas reports a change. MentionBox is a shared
        /// instance and is cleaned up whenever Close leaves the screen.
        /// </summary>
        public override async Task Close()
        {
            
            if (DidUpdateDatas())
            {
                var result = await NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation, BoolResult>(
                    new GenericConfirmRemoveViewModel.Navigation(EmbeddedResources.Ugc.TxtEditCloseMessage,
                        confirmLabel: EmbeddedResources.Ugc.TxtChangesLostConfirmLabel,
                        cancelLabel: EmbeddedResources.Ugc.TxtChangesLostCancelLabel));

                // A dismissed dialog gives a null result, which counts as cancel and keeps the
                // user on the screen with their edits.
                if (result?.Value ?? false)
                {
                    await BackCommand.ExecuteAsync();
                    MentionBox.Instance.Cleanup();
                }
            }
            else
            {
                await BackCommand.ExecuteAsync();
                MentionBox.Instance.Cleanup();
            }

        }

        /// <summary>
        /// Reports whether any editable value differs from the loaded post. It checks, in order:
        /// channels, categories, begin date, end date, then share flag and title for
        /// non-SimplifiedConsult posts, then the description. It stops at the first difference and
        /// returns false when no post is loaded.
        /// </summary>
        private bool DidUpdateDatas()
        {
            if (Post == null)
                return false;

            // A null selection skips the channel comparison altogether and does not count as a
            // change.
            if (SelectedChannels != null)
            {
                var oldChannelsIds = Post.ChannelIds.ToList();

                var newChannelsIds = SelectedChannels.Select(c => c.Channel.Id)?.ToList();

                if (!oldChannelsIds.IsEqualTo(newChannelsIds))
                {
                    return true;
                }
            }

            if (SelectedCategories != null)
            {
                var oldCategoriesIds = new List<Guid>(Post.CategoryList.Select(c => c.Id));

                var newCategoriesIds = SelectedCategories.Select(c => c.Category.Id)?.ToList();

                if (!oldCategoriesIds.IsEqualTo(newCategoriesIds))
                {
                    return true;
                }
            }

            // The post's UTC dates are converted the same way as in LoadPost, so untouched dates
            // compare equal.
            if (BeginDate != Post.PublicationDate.ToLocalTime())
            {
                return true;
            }

            if (EndDate != (Post.EndDate?.ToLocalTime() ?? DateTime.MinValue))
            {
                return true;
            }

            if (Post.PostSocType != PostSocTypeSdo.SimplifiedConsult)
            {
                if (Post.IsShareable != IsShareable)
                {
                    return true;
                }

                var titleBlock = Blocks?.FirstOrDefault(b => b.Type == EltariaPostDetailBlockTypeSdo.Title)?.Block;

                // The title is compared with the navigation post and not with Post, which may have
                // been replaced by the fetched full post in LoadPost.
                if ((titleBlock as EltariaPostDetailTitleBlockSdo)?.Title != _navigation.Post.Title)
                {
                    return true;
                }
            }

            
            // The description is compared for every post type, with a missing block giving null.
            var descBlock = Blocks?.FirstOrDefault(b => b.Type == EltariaPostDetailBlockTypeSdo.RichText)?.Block;

            if ((descBlock as EltariaPostDetailRichTextBlockSdo)?.Text != _navigation.Post.DetailText())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Falls back to the post's own title when there is no title block. For example,
        /// SimplifiedConsult posts have none.
        /// </summary>
        private string GetTitleBlockValue()
        {
            return (Blocks?.FirstOrDefault(b => b.Type == EltariaPostDetailBlockTypeSdo.Title)?.Block as EltariaPostDetailTitleBlockSdo)?.Title ?? Post.Title;
        }

        private string GetDescBlockValue()
        {
            return (Blocks?.FirstOrDefault(b => b.Type == EltariaPostDetailBlockTypeSdo.RichText)?.Block as EltariaPostDetailRichTextBlockSdo)?.Text ?? Post.DetailText();
        }

        /// <summary>
        /// Decides whether the edit has enough content to send. At least one channel is always
        /// needed. Admins then need a description for SimplifiedConsult posts and otherwise a
        /// title. Non-admins need a title unless the post is SimplifiedConsult, and a description
        /// unless the subtype is Idea. For example, a non-admin Idea content with a title and an
        /// empty description passes.
        /// </summary>
        private bool CheckCanSend()
        {
            bool canSend = true;

            if (SelectedChannels.Safe().Any() != true)
            {
                return false;
            }

            if (EltariaApp.Instance.CurrentUserProfile.IsAdmin)
            {
              
                if (Post.PostSocType == PostSocTypeSdo.SimplifiedConsult)
                {
                    return GetDescBlockValue().IsNotNullOrEmpty();

                }
                else
                {
                    return  GetTitleBlockValue().IsNotNullOrEmpty();

                }
            }
            else
            {
                if (Post.PostSocType != PostSocTypeSdo.SimplifiedConsult)
                {
                    canSend = canSend && GetTitleBlockValue().IsNotNullOrEmpty();
                }

                if (Post.PostSocSubType != PostSocSubtypeSdo.Idea)
                {
                    canSend = canSend && GetDescBlockValue().IsNotNullOrEmpty();
                }

                return canSend;
            }


        }

        /// <summary>
        /// Builds the edit payload from the current editor values. The shape follows the post type:
        /// an idea payload for SimplifiedConsult, external content for ImageFact, and photo/video
        /// content for other content or USC posts. Every shape sends channel and category ids, a
        /// UTC begin date and a null end date when EndDate is MinValue.
        /// </summary>
        private BaseUserContentCreationSdo GetContentCreationSdo(bool asADraft)
        {
            string titleBlockValue = "";

            if (Post.PostSocType != PostSocTypeSdo.SimplifiedConsult)
            {
                titleBlockValue = GetTitleBlockValue();
            }

            string descBlockValue = GetDescBlockValue();

            // Mentions are filled into the description only after a plain-text re-parse has set
            // _noRichText.
            if (descBlockValue != null && _noRichText)
            {
                descBlockValue = descBlockValue.FillCommentWithMentions(MentionBox.Instance.UserMentions);
            }

            // Idea payloads carry only the description as the idea text. They have no title and no
            // share flag.
            if (Post.PostSocType == PostSocTypeSdo.SimplifiedConsult)
            {
                return new UserIdeaCreationSdo
                {
                    Contents = new[]
                   {
                        new LocalizedUserIdeaCreationSdo
                        {
                            Idea = descBlockValue,
                            Language = Post.OriginalCulture,
                        }
                    },
                    Discriminator = ContentCreationDiscriminatorSdo.UserContent,
                    ChannelIds = SelectedChannels.Safe().Select(c => c.Channel.Id).ToArray(),
                    CategoryIds = SelectedCategories.Safe().Select(c => c.Category.Id).ToArray(),
                    PublicationStartDate = BeginDate.ToUniversalTime(),
                    PublicationEndDate = EndDate == DateTime.MinValue ? default(DateTime?) : EndDate.ToUniversalTime(),
                };
            }

            else if (Post.PostSocType == PostSocTypeSdo.content || Post.IsUsc())
            {

                // ImageFact posts send the first image's media id, when there is one, and
                // OriginalLinkHtml as the content URL.
                if (Post.PostSocSubType == PostSocSubtypeSdo.ImageFact)
                {
                    var localizedUserExternalContent = new LocalizedUserExternalContentCreationSdo
                    {
                        Title = titleBlockValue,
                        Content = descBlockValue,
                        Language = Post.OriginalCulture,
                    };

                    if (Post.MediaList.Safe().Any())
                    {
                        localizedUserExternalContent.MediaId = Post.MediaList.Safe().FirstOrDefault()?.Image?.MediaId;
                    };

                    return new UserExternalContentCreationSdo
                    {
                        Contents = new[]
                        {
                            localizedUserExternalContent

                        },
                        Discriminator = ContentCreationDiscriminatorSdo.UserContent,
                        ChannelIds = SelectedChannels.Safe().Select(c => c.Channel.Id).ToArray(),
                        CategoryIds = SelectedCategories.Safe().Select(c => c.Category.Id).ToArray(),
                        PublicationStartDate = BeginDate.ToUniversalTime(),
                        PublicationEndDate = EndDate == DateTime.MinValue ? default(DateTime?) : EndDate.ToUniversalTime(),
                        ContentUrl = OriginalLinkHtml,
                        AllowUsersToShareOnSocialNetwork = IsShareable,
                    };
                }
                else
                {

                    var localizedUserExternalContent = new LocalizedUserPhotoVideoContentCreationSdo
                    {
                        Title = titleBlockValue,
                        Content = descBlockValue,
                        Language = Post.OriginalCulture,
                    };

                    // Media ids list the main video first and then every non-null image. For
                    // example, a main video V and images A and B give [V, A, B].
                    List<Guid> allMedias = new List<Guid>();

                    if (Post.MainVideo != null)
                    {
                        allMedias.Add(Post.MainVideo.MedId);
                    }

                    allMedias.AddRange(Post.MediaList.Safe().Where(i => i?.Image != null).Select(i => i.Image.MediaId));

                    localizedUserExternalContent.MediaIds = allMedias.ToArray();
                    

                    // Of the three shapes, only this one passes asADraft on, as ShouldSaveAsDraft.
                    return new UserPhotoVideoContentCreationSdo
                    {
                        Contents = new[]
                        {
                            localizedUserExternalContent
                        },
                        Discriminator = ContentCreationDiscriminatorSdo.UserContent,
                        ChannelIds = SelectedChannels.Safe().Select(c => c.Channel.Id).ToArray(),
                        CategoryIds = SelectedCategories.Safe().Select(c => c.Category.Id).ToArray(),
                        PublicationStartDate = BeginDate.ToUniversalTime(),
                        PublicationEndDate = EndDate == DateTime.MinValue ? default(DateTime?) : EndDate.ToUniversalTime(),
                        AllowUsersToShareOnSocialNetwork = IsShareable,
                        ShouldSaveAsDraft = asADraft,
                    };
                }

            }

            // Other post types produce no payload.
            return null;
        }

        /// <summary>
        /// Sends the edit only when something needs sending and otherwise returns a local success.
        /// Errors become failed responses instead of exceptions, and an API error keeps its
        /// readable message for the toast.
        /// </summary>
        private async Task<UgcCreationResponsePcl> EditUgc(bool asADraft)
        {
            try
            {
                // Trace for a validated post. DoSavePost passes true, so only DidUpdateDatas can
                // trigger the call. DoSave(false) from ShowConfirmValidation always sends. For a
                // non-validated post, DoSaveDraft passes true and always sends, while DoSavePost
                // passes false and sends only when there are changes.
                if (DidUpdateDatas() || (asADraft && Post.State != PostSocStateSdo.validated) || (!asADraft && Post.State == PostSocStateSdo.validated))
                {
                    var ugcCreation = GetContentCreationSdo(asADraft);

                    var result = await UgcService.Instance.EditUgcAsync(Post.Id, ugcCreation);


                    return result;
                }
                else
                {
                    // No request is made in this case. The caller still shows the saved toast and
                    // closes the screen.
                    return new UgcCreationResponsePcl() { Success = true };
                }

            }
            catch (EltariaApiException e)
            {
                ManageViewModelException(e);

                return new UgcCreationResponsePcl { Success = false, Message = ToastMessageHelper.GetStringMessage(e.ApiError) };
            }
            catch (Exception e)
            {
                ManageViewModelException(e);

                return new UgcCreationResponsePcl { Success = false };
            }
        }

        /// <summary>
        /// Sends the current values to the validation endpoint for moderators. The payload is
        /// always built as a non-draft, and unlike EditUgc it is sent whether or not anything
        /// changed.
        /// </summary>
        private async Task<UgcValidationResponse> ValidateUgc()
        {
            try
            {
                var ugcCreation = GetContentCreationSdo(false);

                var result = await UgcService.Instance.ValidateUgcAsync(Post.Id, ugcCreation);

                return result;
            }
            catch (EltariaApiException e)
            {
                ManageViewModelException(e);

                return new UgcValidationResponse { Success = false, Message = ToastMessageHelper.GetStringMessage(e.ApiError) };
            }
            catch (Exception e)
            {
                ManageViewModelException(e);

                return new UgcValidationResponse { Success = false };
            }
        }

        /// <summary>
        /// Closes the screen with a Removed result only when PostHelper reports the delete
        /// succeeded. Otherwise the flags are cleared and the screen stays open.
        /// </summary>
        private async Task DoDeletePost()
        {
            if (Post == null)
                return;

            IsLoading = true;
            this.IsBusy(true);
            var isDeleted = await PostHelper.DoDeletePost(Post.Id);

            if (isDeleted)
            {
                await NavigationService.Instance.Close(this, new EditPostResult(Post.Id, MyContentPostActionResult.Removed));
            }

            IsLoading = false;
            this.IsBusy(false);

        }

        /// <summary>
        /// Works like DoDeletePost but sets only IsBusy, and closes with an Archived result on
        /// success.
        /// </summary>
        private async Task DoArchivePost()
        {
            if (Post == null)
                return;

            this.IsBusy(true);
            var isArchived = await PostHelper.DoArchivePost(Post.Id);

            if (isArchived)
            {
                await NavigationService.Instance.Close(this, new EditPostResult(Post.Id, MyContentPostActionResult.Archived));
            }

            this.IsBusy(false);

        }

        /// <summary>
        /// Validated posts go through the draft flag here and other posts do not. EditUgc's trace
        /// shows how that decides whether a request is sent.
        /// </summary>
        private async Task DoSavePost()
        {
            await DoSave(Post.State == PostSocStateSdo.validated);
        }

        private async Task DoSaveDraft()
        {
            await DoSave(true);
        }

        /// <summary>
        /// Shared save flow: check the data, send the edit, show the saved toast, then close with a
        /// Saved result. Every early return still runs the finally block, so the busy flags are
        /// always cleared.
        /// </summary>
        private async Task DoSave(bool asADraft)
        {
            IsLoading = true;
            this.IsBusy(true);

            try
            {
                if (!await ValidateDataForSave())
                {
                    return;
                }

                var result = await EditUgc(asADraft);

                // A null or failed response shows the server message when there is one and keeps
                // the screen open.
                if (result == null || !result.Success)
                {
                    HandleError(result?.Message);

                    

                    return;
                }

                // Show toast here
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, EmbeddedResources.Ugc.TxtUgcSaveEdit, MvxMsgToast.ToastLength.Long);

                await NavigationService.Instance.Close(this, new EditPostResult(Post.Id, MyContentPostActionResult.Saved));
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
            finally
            {
                IsLoading = false;
                this.IsBusy(false);

            }
        }

        /// <summary>
        /// DO NOT USE THIS METHOD TO DETECT IF IT'S A PUBLICATION OR AN EDIT FOR MODERATION!
        /// TO DO IT, CHECK THE STATUS OF THE POST !
        /// </summary>
        /// <returns></returns>
        public override async Task ShowConfirmValidation()
        {
            // A validated post edited by a non-moderator is saved as a non-draft edit. Moderators
            // always go through ValidateUgc. Non-moderators on posts that are not validated get no
            // action from this method.
            if (Post.State == PostSocStateSdo.validated && !EltariaApp.Instance.CurrentUserProfile.CanModerateContent)
            {
                await DoSave(false);
            }
            else if (EltariaApp.Instance.CurrentUserProfile.CanModerateContent)
            {
                IsLoading = true;
                this.IsBusy(true);

                try
                {
                    if (!await ValidateDataForSave())
                    {
                        return;
                    }

                    var result = await ValidateUgc();

                    if (result == null || !result.Success)
                    {
                        HandleError(result?.Message);

                        return;
                    }

                    // A successful validation closes with a Published admin state instead of a
                    // Saved result.
                    await NavigationService.Instance.Close(this, new EditPostResult(Post.Id, AdminContentActionState.Published));
                }
                catch (Exception e)
                {
                    ManageViewModelException(e);
                }
                finally
                {
                    IsLoading = false;
                    this.IsBusy(false);

                }
            }
        }

        /// <summary>
        /// Checks run cheapest first: the date rule, then the required content, then the server
        /// moderation check, which needs the create-content infos. Each failure shows its own toast
        /// or message and returns false. The callers' finally blocks then clear the busy flags.
        /// </summary>
        private async Task<bool> ValidateDataForSave()
        {
            if (!UgcHelper.StartAndEndDateValid(BeginDate, EndDate))
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, EmbeddedResources.Ugc.CoreUgcWrongCreationDate, MvxMsgToast.ToastLength.Long);

                return false;
            }

            if (!CheckCanSend())
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, EmbeddedResources.Ugc.TxtUgcSaveEditError, MvxMsgToast.ToastLength.Long);
                IsLoading = false;
                this.IsBusy(false);

                return false;
            }

            var createContentInfos = await UserService.Instance.GetCreateContentInfos(CancellationToken);

            // The moderation check runs only when the infos load and have UgcModerationEnabled
            // set. If the infos are null, it is skipped.
            if (createContentInfos != null && createContentInfos.UgcModerationEnabled)
            {
                // Do moderation verifications
                SetTemporaryPostDatas(out string temporaryTitle, out string temporaryDesc);

                if (!await ModerationHelper.CheckModerationTitleAndContent(temporaryTitle, temporaryDesc))
                {
                    IsLoading = false;     
                    this.IsBusy(false);
                    return false;
                }
            }


            return true;
        }

        /// <summary>
        /// A server message is shown as an info toast. Without one, the generic save error is shown
        /// as an error toast.
        /// </summary>
        private void HandleError(string message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, message, MvxMsgToast.ToastLength.Long);
            }
            else
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, EmbeddedResources.Ugc.TxtUgcSaveEditError, MvxMsgToast.ToastLength.Long);
            }
        }

        /// <summary>
        /// Produces the same title and description text that GetContentCreationSdo would send,
        /// including mention filling in plain-text mode, so moderation checks exactly what will be
        /// saved. The title is empty for SimplifiedConsult posts.
        /// </summary>
        private void SetTemporaryPostDatas(out string temporaryTitle, out string temporaryDesc)
        {
            string titleBlockValue = "";

            if (Post.PostSocType != PostSocTypeSdo.SimplifiedConsult)
            {
                titleBlockValue = GetTitleBlockValue();
            }

            string descBlockValue = GetDescBlockValue();

            temporaryTitle = titleBlockValue;

            if (_noRichText)
            {
                temporaryDesc = descBlockValue.FillCommentWithMentions(MentionBox.Instance.UserMentions);
                 
            }
            else
            {
                temporaryDesc = descBlockValue;

            }
            
        }
    }
}
