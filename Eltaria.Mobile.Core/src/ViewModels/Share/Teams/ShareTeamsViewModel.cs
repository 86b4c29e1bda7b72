/*
 * Drives the screen that shares a post to a Microsoft Teams chat or team channel, then hands the
 * result to the shared submit pipeline. PrepareImpl stores the navigation payload, and Initialize
 * unpacks it. It deserializes the post, share details and preview, drops past schedules, sets
 * medias, labels and endorsement options, and loads the first page of recent chats. The user
 * either stays on recent chats, paged through NextPageToken, or switches to teams, where picking a
 * team loads its channels into the same Targets collection. SelectedChannel and SelectedTeam feed
 * one target record that each of the four submit paths (save, post, add to queue, confirm
 * schedule) wraps in a ShareMessage, with or without the selected medias.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using Eltaria.DataObject.Company.Enumerations;
using Eltaria.DataObject.MicrosoftTeams.Enums;
using Eltaria.DataObject.MicrosoftTeams;
using Eltaria.DataObject.Networks;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Share;
using Eltaria.DataObject.Post.Share.ShareOption;
using Eltaria.DataObject.SocialActions;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.SocialNetwork.User;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.Share;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.MessageBus.Messages.SocialActions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Share;
using Eltaria.Mobile.Core.Services.SocialNetworks;
using Eltaria.Mobile.Core.Utils;
using Eltaria.Mobile.Core.ViewModels.Share.Base;
using Eltaria.Mobile.Core.ViewModels.Share.Facebook;
using Eltaria.Mobile.Core.ViewModels.Share.Instagram;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels.Extensions;
using Eltaria.Mobile.Core.ViewModels.Share.Twitter;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.EmbeddedResources;
using Strings = Eltaria.Mobile.EmbeddedResources.Strings;
using CorePostExtensions = Eltaria.Mobile.Core.Extensions.EltariaPostSdoExtensions;

namespace Eltaria.Mobile.Core.ViewModels.Share.Teams
{
    /// <summary>
    /// Holds two browsing modes in one collection: Targets lists recent chats when IsRecentChatView
    /// is true and the chosen team's channels otherwise, so code that reads Targets must check the
    /// mode first.
    /// </summary>
    public class ShareTeamsViewModel : CustomizeShareOldBaseViewModel<ShareTeamsViewModel.Navigation>
    {
        #region Variables

        /// <summary>
        /// Channel id copied from Nav.ChannelId during initialization and passed as the channel
        /// argument of ShareMessage by save, post and add-to-queue; null when the navigation gave
        /// none.
        /// </summary>
        protected Guid? SocChannelId;

        #endregion Variables

        /// <summary>
        /// Recomputed on each read; it has no backing field, so the SelectedTeam and
        /// SelectedChannel setters raise its change notification.
        /// </summary>
        public bool IsShareButtonEnabled => IsTeamsShareValid();
        /// <summary>
        /// Switching mode also changes DisplayRecentChatView and IsRecentChatTargetSelected, which
        /// read this flag, so the setter raises both.
        /// </summary>
        public bool IsRecentChatView
        {
            get => _isRecentChatView;
            set
            {
                SetProperty(ref _isRecentChatView, value);
                RaisePropertyChanged(() => DisplayRecentChatView);
                RaisePropertyChanged(() => IsRecentChatTargetSelected);
            }
        }

        /// <summary>
        /// True only when a recent chat is chosen; a channel chosen in team mode leaves it false
        /// because IsRecentChatView is false there.
        /// </summary>
        public bool IsRecentChatTargetSelected => IsRecentChatView && SelectedChannel is not null;

        /// <summary>
        /// Set after each successful recent-chats page from whether the service returned a
        /// non-empty next page token; a failed call leaves the previous value in place.
        /// </summary>
        public bool HasMoreDatas
        {
            get => _hasMoreDatas;
            set => SetProperty(ref _hasMoreDatas, value);
        }

        public bool IsLoadingNext
        {
            get => _isLoadingNext;
            set => SetProperty(ref _isLoadingNext, value);
        }

        /// <summary>
        /// Cursor for recent-chat paging: reset to null before a first-page fetch and replaced by
        /// the token each successful page returns.
        /// </summary>
        public string NextPageToken { get; set; }

        public string ShareLabel => Strings.Share.ShareNoSchedule;
        public string RecentChatButtonLabel => Strings.Share.TxtRecentsChatLabel;
        public string TeamChannelButtonLabel => Strings.Share.TxtTeamsTeamsLabel;
        public string TeamsSelectionateLabel => Strings.Share.TeamsSelectionateLabel;
        public string ChannelsSelectionateLabel => Strings.Share.ChannelsSelectionateLabel;

        /// <summary>
        /// Each read of these command properties builds a new command instance, so bindings get a
        /// fresh object every time they query them.
        /// </summary>
        public IMvxAsyncCommand GetInitRecentChatsCommand => new MvxAsyncCommand(DoGetInitRecentChats);

        public IMvxAsyncCommand GetTeamsCommand => new MvxAsyncCommand(DoGetTeams);

        public IMvxAsyncCommand LoadNextDatasCommand => new MvxAsyncCommand(DoLoadNextDatas);

        /// <summary>
        /// Takes the team id as its parameter and fills Targets with that team's channels.
        /// </summary>
        public IMvxAsyncCommand<string> GetShareTeamsChannelCommand => new MvxAsyncCommand<string>(GetShareTeamsChannel);

        /// <summary>
        /// Hides the recent-chats list while it is empty, even in recent-chat mode; for example,
        /// after a failed first-page fetch Targets stays cleared and this is false.
        /// </summary>
        public bool DisplayRecentChatView => IsRecentChatView && Targets != null && Targets.Any();

        public int TargetsItemsDatasCount => Targets.Count;

        public MicrosoftTeamSdo SelectedTeam {
            get => _selectedTeam;
            set
            {
                // The label falls back to TeamsSelectionateLabel when the team or its name is
                // empty, e.g. for null or for the empty entry DoGetTeams adds on Android; the
                // channel reset below runs before the team is stored.
                SelectedTeamName = string.IsNullOrEmpty(value?.Name) ? TeamsSelectionateLabel : value?.Name;
                // Picking a team resets the channel label and clears SelectedChannel.
                SelectedChannelName = ChannelsSelectionateLabel;
                SelectedChannel = null;

                SetProperty(ref _selectedTeam, value);
                RaisePropertyChanged(() => IsShareButtonEnabled);
            }
        }

        public string SelectedTeamName
        {
            get => _selectedTeamName;
            set => SetProperty(ref _selectedTeamName, value);
        }

        public MicrosoftTeamsShareTargetSdo SelectedChannel
        {
            get => _selectedChannel;
            set
            {
                // Setting null or a nameless target shows ChannelsSelectionateLabel;
                // IsShareAvailable then mirrors whether a target is set, and the three computed
                // properties that read the channel are re-announced.
                SelectedChannelName = string.IsNullOrEmpty(value?.Name) ? ChannelsSelectionateLabel : value?.Name;
                SetProperty(ref _selectedChannel, value);
                IsShareAvailable = _selectedChannel is not null;
                RaisePropertyChanged(() => DisplayRecentChatView);
                RaisePropertyChanged(() => IsShareButtonEnabled);
                RaisePropertyChanged(() => IsRecentChatTargetSelected);
            }
        }
        
        public string SelectedChannelName
        {
            get => _selectedChannelName;
            set => SetProperty(ref _selectedChannelName, value);
        }

        /// <summary>
        /// Plain List, so in-place changes raise no notification; DoGetTeams raises Teams manually
        /// after adding to it.
        /// </summary>
        public List<MicrosoftTeamSdo> Teams
        {
            get => _teams;
            set => SetProperty(ref _teams, value);
        }

        /// <summary>
        /// Turned on only after a channel fetch leaves Targets non-empty; GetRecentChats and
        /// DoGetTeams set it false first.
        /// </summary>
        public bool IsChannelsVisible
        {
            get => _isChannelsVisible;
            set => SetProperty(ref _isChannelsVisible, value);
        }

        /// <summary>
        /// Replacing the collection re-announces the two computed properties that read it; in-place
        /// Clear or AddRange relies on the collection's own notifications, and GetRecentChats
        /// raises those properties again after each page.
        /// </summary>
        public MvxObservableCollection<MicrosoftTeamsShareTargetSdo> Targets
        {
            get => _targets;
            set
            {
                SetProperty(ref _targets, value);
                RaisePropertyChanged(() => DisplayRecentChatView);
                RaisePropertyChanged(() => TargetsItemsDatasCount);
            }
        }

        /// <summary>
        /// Mirrors whether SelectedChannel is set; within this class the SelectedChannel setter is
        /// the only writer.
        /// </summary>
        public bool IsShareAvailable
        {
            get => _isShareAvailable;
            set
            {
                SetProperty(ref _isShareAvailable, value);
            }
        }

        #region Abstract methods

        /// <summary>
        /// Runs after PrepareImpl has stored Nav, which InitializeLogic reads throughout.
        /// </summary>
        public override Task Initialize()
        {
            return InitializeLogic();
        }

        #endregion Abstract methods

        /// <summary>
        /// Left empty: the preview on this screen is built once in InitializeLogic from Nav and not
        /// refreshed.
        /// </summary>
        public override void UpdatePostPreview()
        {
        }

        private bool _isRecentChatView;
        private bool _hasMoreDatas;
        private bool _isLoadingNext;
        private MicrosoftTeamSdo _selectedTeam;
        private string _selectedTeamName;
        private MicrosoftTeamsShareTargetSdo _selectedChannel;
        private string _selectedChannelName;
        private List<MicrosoftTeamSdo> _teams;
        private bool _isChannelsVisible;
        private MvxObservableCollection<MicrosoftTeamsShareTargetSdo> _targets;
        private bool _isShareAvailable;

        /// <summary>
        /// Recent-chat mode needs only a chat; team mode needs both a team and one of its channels.
        /// Example: in team mode with a team chosen but SelectedChannel null, the result is false.
        /// </summary>
        private bool IsTeamsShareValid()
        {
            return (IsRecentChatView && SelectedChannel is not null) ||
                   (!IsRecentChatView && SelectedTeam is not null && SelectedChannel is not null);
        }

        #region Nested classes

        /// <summary>
        /// Carries the share screen's input; post, share details and preview travel as JSON strings
        /// that InitializeLogic deserializes, and a null CompanyPageId is later replaced by
        /// "myAccount".
        /// </summary>
        public class Navigation
        {
            public Navigation(string serializedPost, string serializedShareDetails, string serializedPostSharePreview,
                SocialNetworkNameSdo targetNetwork, Type viewModelFromType, Guid? channelId,
                string companyPageId = null, string userPicture = null, string username = null,
                List<UploadImageViewModel>? medias = null)
            {
                SerializedPost = serializedPost;
                SerializedShareDetails = serializedShareDetails;
                SerializedPostSharePreview = serializedPostSharePreview;
                TargetNetwork = targetNetwork;
                ViewModelFromType = viewModelFromType;
                CompanyPageId = companyPageId;
                UserPicture = userPicture;
                Username = username;
                Medias = medias;
                ChannelId = channelId;
            }

            public Guid? ChannelId { get; set; }

            public SocialNetworkNameSdo TargetNetwork { get; set; }

            public string SerializedPost { get; set; }

            /// <summary>
            /// When set, becomes SelectedMedias at initialization, though a matching displayed
            /// schedule can replace them afterwards.
            /// </summary>
            public List<UploadImageViewModel>? Medias { get; set; }

            public string SerializedShareDetails { get; set; }

            public string SerializedPostSharePreview { get; set; }

            public Type ViewModelFromType { get; set; }

            public string CompanyPageId { get; set; }

            public string UserPicture { get; set; }

            public string Username { get; set; }
        }

        #endregion Nested classes

        #region Properties

        /// <summary>
        /// Set only by PrepareImpl; every later method reads navigation data from here.
        /// </summary>
        public ShareTeamsViewModel.Navigation Nav { get; set; }

        #endregion Properties

        #region Methods

        protected override void PrepareImpl(Navigation parameter)
        {
            // Only stores the payload; all unpacking waits for Initialize.
            Nav = parameter;
        }

        /// <summary>
        /// Clears the selection before emptying the lists and the Teams service cache, then closes
        /// this view model through the navigation service.
        /// </summary>
        public override async Task Close()
        {
            SelectedChannel = null;
            SelectedTeam = null;
            Targets.Clear();
            Teams.Clear();
            await ShareTeamsSocialNetworkInformationService.Instance.ClearShareTeamsCache();
            await NavigationService.Instance.Close(this);
        }

        /// <summary>
        /// Order matters here: ShareDetails must be deserialized before schedules, tags and comment
        /// prefill read it, and EndorsementSettings must be set before InitCompanyTagline reads it.
        /// Any exception goes to ManageViewModelException and the loading flag is cleared.
        /// </summary>
        public async Task InitializeLogic()
        {
            try
            {
                IsLoading = true;
                if (Nav.Medias != null)
                {
                    SelectedMedias = Nav.Medias;
                }

                TargetNetwork = Nav.TargetNetwork;
                Targets = new MvxObservableCollection<MicrosoftTeamsShareTargetSdo>();
                Teams = new List<MicrosoftTeamSdo>();
                IsPostSharePreviewVisible = true;
                IsRecentChatView = true;
                ViewModelFromType = Nav.ViewModelFromType;
                Post = JsonConvert.DeserializeObject<EltariaPostSdo>(Nav.SerializedPost);
                ShareDetails =
                    JsonConvert.DeserializeObject<MobileShareDetailSdo>(Nav.SerializedShareDetails);
                SocChannelId = Nav.ChannelId;
                AvailableTags = ShareDetails?.CommentTags;

                // Drops schedules whose date has already passed, compared against UTC now, so only
                // future schedules can be displayed or edited.
                ShareDetails.Schedules?.RemoveAll(s => s.SchedulingDate < DateTime.UtcNow);
                ScheduleInfos = ShareDetails.Schedules?.ToList();
                // Without a company page the schedule lookup uses the "myAccount" key; e.g.
                // Nav.CompanyPageId null matches only a schedule whose TargettedAccount is
                // "myAccount".
                var companyPageId = Nav.CompanyPageId ?? "myAccount";
                CompanyPageId = companyPageId;
                DisplayedScheduleInfo = ScheduleInfos?.FirstOrDefault(s => s.TargettedAccount == companyPageId);
                // Stored schedule dates are shown in local time; the save and confirm paths
                // convert back with ToUniversalTime.
                ScheduleDate = DisplayedScheduleInfo?.SchedulingDate.ToLocalTime();

                // A matching schedule overrides Nav.Medias with its own medias; if the schedule
                // carries none, the null-conditional chain yields null and ShouldSendMedias
                // becomes false.
                if (DisplayedScheduleInfo != null)
                {
                    SelectedMedias = DisplayedScheduleInfo.NativeSharingInfos?.MediasToShare?.ToUploadImageViewModels()
                        .ToList();
                    ShouldSendMedias = SelectedMedias != null;
                }

                // Medias and the link preview are exclusive: with no selected medias the preview
                // is shown if one was passed and hidden otherwise; with medias the preview is
                // hidden and medias are sent.
                if (SelectedMedias == null || !SelectedMedias.Any())
                {
                    if (Nav.SerializedPostSharePreview.IsNullOrWhiteSpace())
                    {
                        IsPostSharePreviewVisible = false;
                    }
                    else
                    {
                        // Converts the passed preview object into its view model for display.
                        PostSharePreview =
                            JsonConvert.DeserializeObject<PostSharePreview>(Nav.SerializedPostSharePreview)
                                .ToPostSharePreviewViewModel();
                    }
                }
                else
                {
                    IsPostSharePreviewVisible = false;
                    ShouldSendMedias = true;
                }

                // Start with prompt labels, since no team or channel is selected yet.
                SelectedTeamName = TeamsSelectionateLabel;
                SelectedChannelName = ChannelsSelectionateLabel;
                CustomizeLabel =
                    ShareSocialNetworkInformationService.Instance.GetCustomizeYourContentLabel(TargetNetwork,
                        Post.SocialNetwork(), IsPostAsYourOwn);
                ScheduleButtonLabel = EmbeddedResources.Share.CreatedContentScheduleButtonLabel;
                PostButtonLabel = EmbeddedResources.Share.CreatedContentPostButtonLabel;
                ShareScheduledOnLabel = EmbeddedResources.Share.ShareScheduledOnLabel;
                ShareNetworkTitleLabel = EmbeddedResources.Share.ShareToNetworkLabel;
                // Endorsement settings for this network come from the current company's settings;
                // InitCompanyTagline depends on them.
                EndorsementSettings = SocialShareFactoryService.Instance.GetEndorsementSetting(TargetNetwork,
                    EltariaApp.Instance.CurrentCompany.EndorsementSettings);
                InitCommentBox();
                InitPostLink();
                InitCompanyTagline();
                // Loads the first recent-chats page as the initial view; GetRecentChats also
                // clears IsLoading when it ends.
                await GetRecentChats();
                IsLoading = false;
            }
            catch (Exception e)
            {

                ManageViewModelException(e);
                IsLoading = false;
            }
        }

        /// <summary>
        /// The helper receives the displayed schedule (null when none matched) and the share
        /// details' prefill text.
        /// </summary>
        private void InitCommentBox()
        {
            CommentPlaceholder = EmbeddedResources.Share.SocialShareCommentPlaceholder;
            Comment = CorePostExtensions.GetScheduledCommentOrDefault(DisplayedScheduleInfo,
                ShareDetails.PrefillTxt);
        }

        private void InitPostLink()
        {
            // Looks up the company's post URL type setting; fcs is null when the company has none
            // and is passed on as is to the label helper.
            var fcs = EltariaApp.Instance.CurrentCompany.CompanySettings.FirstOrDefault(cs =>
                cs.Name == FrontCompanySettingName.PostUrlType);
            PostLinkLabel = CorePostExtensions.GetPostLinkShareLabel(Post, TargetNetwork, fcs);
            PostLink = Post.Url();
        }

        /// <summary>
        /// Disable hides the tagline; Mandatory shows it with the required label and marks it
        /// required; any other type shows it with the optional label. The checked state is read
        /// through the post's helper given the settings and network.
        /// </summary>
        private void InitCompanyTagline()
        {
            CompanyTagline = EndorsementSettings.EndorsementTag.ValueOrEmpty();
            if (EndorsementSettings.Type != EndorsementTypeSdo.Disable)
            {
                IsCompanyTaglineVisible = true;
                CompanyTaglineLabel = EndorsementSettings.Type == EndorsementTypeSdo.Mandatory
                    ? EmbeddedResources.Share.CompanyTaglineRequiredLabel
                    : EmbeddedResources.Share.CompanyTaglineLabel;
            }
            else
            {
                IsCompanyTaglineVisible = false;
            }

            IsCompanyTaglineRequired = EndorsementSettings.Type == EndorsementTypeSdo.Mandatory;
            IsCompanyTaglineChecked = Post.GetScheduledEndorsementValueOrDefault(EndorsementSettings, TargetNetwork);
        }

        /// <summary>
        /// Schedules a share for delegators: an invalid date shows an error toast and stops, and
        /// without a ScheduleDate nothing is sent.
        /// </summary>
        public override async Task DoSaveCommand()
        {
            if (ScheduleDateIsNotValid())
            {
                var message = EmbeddedResources.Share.CoreScheduledShareWrongDate;
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, message);
                return;
            }

            // The placeholder text is never sent as a comment; each submit path turns it into an
            // empty string first.
            if (Comment == CommentPlaceholder)
            {
                Comment = string.Empty;
            }

            if (ScheduleDate.HasValue)
            {
                // Reuses the displayed schedule's id when one matched, otherwise a new Guid; the
                // date goes back from local time to UTC.
                var scheduleInfo = new ScheduleInfoSdo
                {
                    Id = DisplayedScheduleInfo?.ScheduledId ?? Guid.NewGuid(),
                    ScheduleDate = ScheduleDate.Value.ToUniversalTime(),
                    Comment = Comment,
                    IsPostAsYourOwn = IsPostAsYourOwn,
                    PostSocContentId = null,
                    CreatedContentEditedLink = PostLink,
                    IsEndorsementEnabled = IsCompanyTaglineChecked,
                    ScheduledOn = TargetNetwork
                };

                // Wraps the one selected target. SelectedChannel is read without a null check, so
                // this relies on a target being chosen, as IsShareButtonEnabled requires; TeamId
                // stays null for recent chats, where no team is selected.
                var share = new TeamsShareTargetSdo
                {
                    ShareType = SelectedChannel.ShareType,
                    Targets = new List<TeamsShareTargetInfosSdo>
                    {
                        new()
                        {
                            GivenName = SelectedChannel.GivenName,
                            Id = SelectedChannel.Id,
                            Name = SelectedChannel.Name,
                            TeamId = SelectedTeam?.Id,
                        }
                    }
                };
                // Medias are sent only when the share details offer a multiple-medias option;
                // otherwise the code falls through to the no-media message even if
                // ShouldSendMedias is true.
                if (ShouldSendMedias)
                {
                    var availableOption = ShareDetails.AvailableOptions
                        ?.FirstOrDefault(o => o.ShareOptionType == ShareOptionTypeSdo.ShareMultipleMedias);
                    if (availableOption is ShareMultipleMediasShareOptionSdo attachmentMultipleMediasOption)
                    {
                        // Keeps shareable medias whose Short matches a selected ShortId, copies
                        // each one's order and marks it selected. Example: selected a (order 2)
                        // and c (order 1) against shareable a, b, c gives [a, c] with orders 2 and
                        // 1. The matched objects are the ones held in ShareDetails, so they stay
                        // changed after the call.
                        var medias = attachmentMultipleMediasOption.ShareableMedias.FindAll(o =>
                            SelectedMedias.Any(s => s.ShortId == o.Short));
                        foreach (var media in medias)
                        {
                            var selectedMedia = SelectedMedias.FirstOrDefault(s => s.ShortId == media.Short);
                            if (selectedMedia != null)
                            {
                                media.Order = selectedMedia.Order;
                            }

                            media.Selected = true;
                        }

                        var parameter = new ShareMessage(this, Post, TargetNetwork, Comment,
                            PostShareModePCL.ShareForDelegators,
                            IsCompanyTaglineChecked, IsPostAsYourOwn, null, PostLink, null, scheduleInfo,
                            SocChannelId, CompanyPageId, medias,
                            DisplayModeToSend, shareAISessionId: ShareAISessionId,
                            teamsShareTarget: share);

                        // Returns so the no-media message below is not also sent.
                        await SubmitMessage(parameter, Nav.ViewModelFromType);

                        return;
                    }
                }

                var plainMessage = new ShareMessage(this, Post, TargetNetwork, Comment,
                    PostShareModePCL.ShareForDelegators,
                    IsCompanyTaglineChecked, IsPostAsYourOwn, null, PostLink, null, scheduleInfo, SocChannelId,
                    CompanyPageId, displayMode: MediasDisplayModeSdo.NoMedia, shareAISessionId: ShareAISessionId,
                    teamsShareTarget: share);

                await SubmitMessage(plainMessage, Nav.ViewModelFromType);
            }
        }

        /// <summary>
        /// Posts now, with no date check, using the same target and media handling as
        /// DoSaveCommand.
        /// </summary>
        public override async Task DoPostCommand()
        {
            if (Comment == CommentPlaceholder)
            {
                Comment = string.Empty;
            }

            var share = new TeamsShareTargetSdo
            {
                ShareType = SelectedChannel.ShareType,
                Targets = new List<TeamsShareTargetInfosSdo>
                {
                    new()
                    {
                        GivenName = SelectedChannel.GivenName,
                        Id = SelectedChannel.Id,
                        Name = SelectedChannel.Name,
                        TeamId = SelectedTeam?.Id,
                    }
                }
            };
            if (ShouldSendMedias)
            {
                var availableOption = ShareDetails.AvailableOptions
                    ?.FirstOrDefault(o => o.ShareOptionType == ShareOptionTypeSdo.ShareMultipleMedias);
                if (availableOption is ShareMultipleMediasShareOptionSdo attachmentMultipleMediasOption)
                {
                    var medias = attachmentMultipleMediasOption.ShareableMedias.FindAll(o =>
                        SelectedMedias.Any(s => s.ShortId == o.Short));
                    foreach (var media in medias)
                    {
                        var selectedMedia = SelectedMedias.FirstOrDefault(s => s.ShortId == media.Short);
                        if (selectedMedia != null)
                        {
                            media.Order = selectedMedia.Order;
                        }

                        media.Selected = true;
                    }

                    // Passes null in place of the schedule info that DoSaveCommand sends.
                    var parameter = new ShareMessage(this, Post, TargetNetwork, Comment,
                        PostShareModePCL.OnlyPostOnSocialNetwork,
                        IsCompanyTaglineChecked, IsPostAsYourOwn, null, PostLink, null, null, SocChannelId,
                        CompanyPageId, medias,
                        DisplayModeToSend, shareAISessionId: ShareAISessionId, teamsShareTarget: share);

                    await SubmitMessage(parameter, Nav.ViewModelFromType);

                    return;
                }
            }

            var plainMessage = new ShareMessage(this, Post, TargetNetwork, Comment,
                PostShareModePCL.OnlyPostOnSocialNetwork,
                IsCompanyTaglineChecked, IsPostAsYourOwn, null, PostLink, null, null, SocChannelId,
                CompanyPageId, displayMode: MediasDisplayModeSdo.NoMedia, shareAISessionId: ShareAISessionId, teamsShareTarget: share);

            await SubmitMessage(plainMessage, Nav.ViewModelFromType);
        }

        /// <summary>
        /// Adds the share to the queue and passes the local time zone's display name; the media and
        /// no-media branches differ in some arguments.
        /// </summary>
        public override async Task DoAddToQueueCommand()
        {
            if (Comment == CommentPlaceholder)
            {
                Comment = string.Empty;
            }

            var share = new TeamsShareTargetSdo
            {
                ShareType = SelectedChannel.ShareType,
                Targets = new List<TeamsShareTargetInfosSdo>
                {
                    new()
                    {
                        GivenName = SelectedChannel.GivenName,
                        Id = SelectedChannel.Id,
                        Name = SelectedChannel.Name,
                        TeamId = SelectedTeam?.Id,
                    }
                }
            };
            if (ShouldSendMedias)
            {
                var availableOption = ShareDetails.AvailableOptions
                    ?.FirstOrDefault(o => o.ShareOptionType == ShareOptionTypeSdo.ShareMultipleMedias);
                if (availableOption is ShareMultipleMediasShareOptionSdo attachmentMultipleMediasOption)
                {
                    var medias = attachmentMultipleMediasOption.ShareableMedias.FindAll(o =>
                        SelectedMedias.Any(s => s.ShortId == o.Short));
                    foreach (var media in medias)
                    {
                        var selectedMedia = SelectedMedias.FirstOrDefault(s => s.ShortId == media.Short);
                        if (selectedMedia != null)
                        {
                            media.Order = selectedMedia.Order;
                        }

                        media.Selected = true;
                    }

                    var parameter = new ShareMessage(this, Post, TargetNetwork, Comment,
                        PostShareModePCL.ADD_TO_QUEUE,
                        IsCompanyTaglineChecked, IsPostAsYourOwn, null, string.Empty, SelectedYammerGroup?.Id, null,
                        SocChannelId, CompanyPageId, medias, DisplayModeToSend,
                        null, null, null, null, share, null, TimeZoneInfo.Local.DisplayName, ShareAISessionId);

                    await SubmitMessage(parameter, Nav.ViewModelFromType);

                    return;
                }
            }

            // The no-media branch passes PostLink and prefers the displayed schedule's
            // IsPostAsYourOwn when a schedule matched, falling back to the screen's value.
            var plainMessage = new ShareMessage(this, Post, TargetNetwork, Comment,
                PostShareModePCL.ADD_TO_QUEUE,
                IsCompanyTaglineChecked, DisplayedScheduleInfo?.IsPostAsYourOwn ?? IsPostAsYourOwn, null, PostLink,
                null, null, SocChannelId, CompanyPageId, null, MediasDisplayModeSdo.NoMedia,
                null, null, null, null, share, null, TimeZoneInfo.Local.DisplayName, ShareAISessionId);

            await SubmitMessage(plainMessage, Nav.ViewModelFromType);
        }

        /// <summary>
        /// Confirms a schedule with State PLANNED. Unlike DoSaveCommand, it clears the placeholder
        /// only when a date is set and sets no edited link. It passes the inherited ChannelId as
        /// the channel argument instead of SocChannelId.
        /// </summary>
        protected override async Task ConfirmSchedule()
        {
            if (ScheduleDateIsNotValid())
            {
                var message = EmbeddedResources.Share.CoreScheduledShareWrongDate;
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, message);
                return;
            }

            if (ScheduleDate.HasValue)
            {
                if (Comment == CommentPlaceholder)
                {
                    Comment = string.Empty;
                }

                var scheduleInfo = new ScheduleInfoSdo()
                {
                    Id = DisplayedScheduleInfo?.ScheduledId ?? Guid.NewGuid(),
                    ScheduleDate = ScheduleDate.Value.ToUniversalTime(),
                    State = ScheduledStateSdo.PLANNED,
                    Comment = Comment,
                    IsPostAsYourOwn = IsPostAsYourOwn,
                    IsEndorsementEnabled = IsCompanyTaglineChecked,
                    ScheduledOn = TargetNetwork
                };

                var share = new TeamsShareTargetSdo
                {
                    ShareType = SelectedChannel.ShareType,
                    Targets = new List<TeamsShareTargetInfosSdo>
                    {
                        new()
                        {
                            GivenName = SelectedChannel.GivenName,
                            Id = SelectedChannel.Id,
                            Name = SelectedChannel.Name,
                            TeamId = SelectedTeam?.Id,
                        }
                    }
                };

                if (ShouldSendMedias)
                {
                    var availableOption = ShareDetails.AvailableOptions
                        ?.FirstOrDefault(o => o.ShareOptionType == ShareOptionTypeSdo.ShareMultipleMedias);
                    if (availableOption is ShareMultipleMediasShareOptionSdo attachmentMultipleMediasOption)
                    {
                        var medias = attachmentMultipleMediasOption.ShareableMedias.FindAll(o =>
                            SelectedMedias.Any(s => s.ShortId == o.Short));
                        foreach (var media in medias)
                        {
                            var selectedMedia = SelectedMedias.FirstOrDefault(s => s.ShortId == media.Short);
                            if (selectedMedia != null)
                            {
                                media.Order = selectedMedia.Order;
                            }

                            media.Selected = true;
                        }

                        var parameter = new ShareMessage(this, Post, TargetNetwork, Comment,
                            PostShareModePCL.ShareForDelegators,
                            IsCompanyTaglineChecked, IsPostAsYourOwn, null, PostLink, null, scheduleInfo, ChannelId,
                            CompanyPageId,
                            medias,
                            DisplayModeToSend, shareAISessionId: ShareAISessionId, teamsShareTarget: share);

                        await SubmitMessage(parameter, Nav.ViewModelFromType);

                        return;
                    }
                }

                var plainMessage = new ShareMessage(this, Post, TargetNetwork, Comment,
                    PostShareModePCL.ShareForDelegators,
                    IsCompanyTaglineChecked, IsPostAsYourOwn, null, PostLink, null, scheduleInfo, ChannelId,
                    CompanyPageId,
                    displayMode: MediasDisplayModeSdo.NoMedia, shareAISessionId: ShareAISessionId, teamsShareTarget: share);

                await SubmitMessage(plainMessage, Nav.ViewModelFromType);
            }
        }

        /// <summary>
        /// Command entry that reloads the first page of recent chats and returns to recent-chat
        /// mode.
        /// </summary>
        private async Task DoGetInitRecentChats()
        {
            await GetRecentChats();
        }

        /// <summary>
        /// Every call, including a next-page load, switches to recent-chat mode and clears the
        /// chosen team and channel. A first-page call empties Targets and the token and sets
        /// IsLoadingNext; a next-page call sets IsLoading; both flags are cleared at the end
        /// whatever the result.
        /// </summary>
        private async Task GetRecentChats(bool isLoadNext = false)
        {
            IsChannelsVisible = false;
            IsRecentChatView = true;
            SelectedTeamName = TeamsSelectionateLabel;
            SelectedChannelName = ChannelsSelectionateLabel;
            SelectedTeam = null;
            SelectedChannel = null;
        
            if (!isLoadNext)
            {
                Targets.Clear();
                NextPageToken = null;
                IsLoadingNext = true;
            }
            else
            {
                IsLoading = true;
            }

            // Passes the current token: null for the first page, the previous page's token for
            // later ones.
            var result = await ShareTeamsSocialNetworkInformationService.Instance.GetShareTeamRecentChats(NextPageToken, CancellationToken);

            // On a null or failed result, Targets keeps what it had (empty for a first page) and
            // NextPageToken is unchanged.
            if (result is not null && result.Success)
            {
                NextPageToken = result.NextPageToken;
                // Example: token "p2" makes HasMoreDatas true, so DoLoadNextDatas asks for that
                // page; a null or empty token ends paging.
                HasMoreDatas = !string.IsNullOrEmpty(NextPageToken);

                // Next pages append to the existing collection; a first page replaces it through
                // the setter, which announces the change.
                if (isLoadNext)
                {
                    Targets.AddRange(result.Targets);
                }
                else
                {
                    Targets = new MvxObservableCollection<MicrosoftTeamsShareTargetSdo>(result.Targets);
                }

                await RaisePropertyChanged(() => DisplayRecentChatView);
                await RaisePropertyChanged(() => TargetsItemsDatasCount);
                await RaisePropertyChanged(() => IsRecentChatTargetSelected);
            }

            IsLoadingNext = IsLoading = false;
        }

        /// <summary>
        /// Switches to team mode and empties both lists before the fetch, so channels from an
        /// earlier team are gone before the new team list arrives.
        /// </summary>
        private async Task DoGetTeams()
        {
            IsChannelsVisible = false;
            IsRecentChatView = false;
            SelectedChannel = null;
            SelectedTeamName = TeamsSelectionateLabel;
            SelectedChannelName = ChannelsSelectionateLabel;
            Targets.Clear();
            Teams.Clear();

            var result = await ShareTeamsSocialNetworkInformationService.Instance.GetShareTeamsTeams(CancellationToken);

            if (result is not null)
            {
                // On Android an entry with empty id and name goes first, so selecting it shows
                // TeamsSelectionateLabel; Teams is filled in place, hence the manual notification.
                // Elsewhere the result list replaces Teams through the setter.
                if (EltariaApp.Instance.CurrentDevice.IsDroid)
                {
                    Teams.Add(new MicrosoftTeamSdo(string.Empty, string.Empty, string.Empty));
                    Teams.AddRange(result.Teams);
                    await RaisePropertyChanged(() => Teams);
                }
                else
                {
                    Teams = result.Teams;
                }
            }
        }

        /// <summary>
        /// Loads the given team's channels into Targets in team mode; SelectedChannel is not reset
        /// here, since the SelectedTeam setter already does that.
        /// </summary>
        private async Task GetShareTeamsChannel(string _teamId)
        {
            IsRecentChatView = false;
            Targets.Clear();
            
            var result = await ShareTeamsSocialNetworkInformationService.Instance.GetShareTeamsChannel(_teamId, CancellationToken);
            
            if (result is not null && result.Success)
            {
                // On Android an empty channel entry comes first, so Targets is non-empty and
                // IsChannelsVisible turns true even when the team has zero channels.
                if (EltariaApp.Instance.CurrentDevice.IsDroid)
                {
                    Targets.Add(new MicrosoftTeamsShareTargetSdo(string.Empty, string.Empty, MicrosoftTeamsShareType.Channel));
                }
                Targets.AddRange(result.Targets);

                if (Targets is not null && Targets.Any())
                {
                    IsChannelsVisible = true;
                    // Targets was changed in place, so its property change is raised explicitly
                    // for bindings that watch the property rather than the collection.
                    await RaisePropertyChanged(() => Targets);
                }
            }
        }

        /// <summary>
        /// Paging applies only to recent chats, while the last page gave a next page token; team
        /// channels are loaded in one call.
        /// </summary>
        private Task DoLoadNextDatas()
        {
            return IsRecentChatView && HasMoreDatas
                ? GetRecentChats(true)
                : Task.CompletedTask;
        }

        #endregion Methods
    }
}
