/*
 * Lets the user customize how a post is shared to one target social network, then send it now,
 * schedule it, or add it to a queue. The navigation parameter carries the post and share details
 * as JSON; PrepareImpl deserializes them, drops past schedules, picks the schedule entry for the
 * current page, and builds the video and media state that UpdatePostPreview turns into visibility
 * flags. Initialize then runs InitializeLogic, which reads Post, ShareDetails and Nav, so
 * PrepareImpl must have run first. Each send command builds either a media ShareMessage or a plain
 * one and hands it to SubmitMessage.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Social.Yammer;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions;
using MvvmCross.Commands;
using Newtonsoft.Json;
using Eltaria.DataObject.MediaPlayers;
using Eltaria.DataObject.Post.Share;
using Eltaria.DataObject.Post.Share.ShareOption;
using Eltaria.DataObject.SocialActions;
using Eltaria.DataObject.SocialNetwork.User;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Share;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Controls.MentionBox;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.MessageBus.Messages.SocialActions;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Share;
using Eltaria.Mobile.Core.Services.SocialNetworks;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Share.Base;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels.Extensions;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Logger.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Share.GeneralCase;

/// <summary>
/// Share customization screen for one post and one target network, typed on its own nested
/// Navigation parameter class.
/// </summary>
public class CustomizeShareViewModel : CustomizeShareOldBaseViewModel<CustomizeShareViewModel.Navigation>
{
    public override Task Initialize()
    {
        // InitializeLogic catches its own exceptions and passes them to ManageViewModelException,
        // so the returned task does not fault on initialization errors.
        return this.InitializeLogic();
    }

    public override void ViewAppeared()
    {
        // Runs each time the view appears, so the bottom navigation is hidden again after
        // returning to this screen.
        this.IsBottomNavigationVisible(false);
    }

    /// <summary>
    /// A new command is built on every read of this property; it forwards the picked user to the
    /// shared MentionBox instance.
    /// </summary>
    public MvxCommand<MentionBoxUser> SelectLKMentionCommand =>
	    new MvxCommand<MentionBoxUser>(this.DoSelectLkMention);

    /// <summary>
    /// A new async command is built on every read of this property, as with PostCommand below.
    /// </summary>
    public override IMvxAsyncCommand SaveCommand { get {return new MvxAsyncCommand(this.DoSaveCommand);}}
    public override IMvxAsyncCommand PostCommand { get {return new MvxAsyncCommand(this.DoPostCommand);}}
    /// <summary>
    /// Kept for later reads: UpdatePostPreview uses its serialized preview, InitializeLogic its
    /// page details, and every send path its ViewModelFromType.
    /// </summary>
    public Navigation Nav { get; set; }



    /// <summary>
    /// Copies the navigation values, deserializes the post and share details, and derives schedule,
    /// video and media state. It ends with UpdatePostPreview, which depends on all of that state
    /// being set.
    /// </summary>
    protected override void PrepareImpl(Navigation parameter)
    {
        this.Nav = parameter;
        this.ViewModelFromType = parameter.ViewModelFromType;
        this.IsPostAsYourOwn = parameter.IsPostAsYourOwn;
        this.TargetNetwork = parameter.TargetNetwork;
        this.ChannelId = parameter.ChannelId;

        // SerializedShareDetails must hold a JSON object: the next line and most later steps read
        // ShareDetails without a null check.
        this.Post = JsonConvert.DeserializeObject<DataObject.Post.EltariaPostSdo>(parameter.SerializedPost);
        this.ShareDetails = JsonConvert.DeserializeObject<MobileShareDetailSdo>(parameter.SerializedShareDetails);
        this.AvailableTags = this.ShareDetails.CommentTags;
            
        // RemoveAll edits the ShareDetails list in place, dropping any schedule already in the
        // past; for example, a schedule at 09:00 UTC is removed when the code runs at 10:00 UTC.
        // ScheduleInfos then gets a new list of the remaining entries.
        this.ShareDetails.Schedules?.RemoveAll(s => s.SchedulingDate < DateTime.UtcNow);
        this.ScheduleInfos = this.ShareDetails.Schedules?.ToList() ?? null;

        // The video preview model is built only when the share details carry a shareable video;
        // otherwise ShareableVideo stays unset and UpdatePostPreview takes a non-video branch.
        if (this.ShareDetails.ShareableVideo != null)
        {
            this.ShareableVideo = new EltariaMediaVideoViewModel();
            // The video URL is built from the source post id and the current device kind, Droid or
            // Touch, while the thumbnail comes from the video's picture short id at PostThumbOrig
            // size.
            this.ShareableVideo.VideoUrl = ImageCdnService.GetVideoUrlFromShortId(this.ShareDetails.SourcePostId.ToString(), EltariaApp.Instance.CurrentDevice.IsDroid ? DataObject.ApiClients.DeviceName.Droid : DataObject.ApiClients.DeviceName.Touch);
            this.ShareableVideo.ThumbnaiUrl = ImageCdnService.GetMediaUrlFromShortId(this.ShareDetails.ShareableVideo.PictureShort, DataObject.Media.MediaSize.PostThumbOrig);
            this.ShareableVideo.Type = EltariaMediaGalleryItemType.Video;
            // Test if the enums are compatible and if, get the converted value
            if (Enum.TryParse(this.ShareDetails.ShareableVideo.EmbedMediaProvider.ToString(), out EmbedMediaPlayerProviderSdo convertedEmbedProvider))
            {
                // The two provider enums are matched by member name through ToString; a name the
                // target enum lacks makes TryParse fail and leaves Provider null.
                this.ShareableVideo.Provider = convertedEmbedProvider;
            }
            else
            {
                this.ShareableVideo.Provider = null;
            }
                
            this.ShareableVideo.ConfigureVideoInfos();
        }

        // The literal "myAccount" stands in when no company page was passed. UpdatePostPreview and
        // the send paths compare CompanyPageId against this same literal, so it must stay in step
        // with them.
        var companyPageId = this.Nav.CompanyPageId ?? "myAccount";
        this.CompanyPageId = companyPageId;
        // Takes the first remaining schedule that targets this page, or null when there is none or
        // ScheduleInfos is null. A non-null entry marks an edit: its ScheduledId is reused on
        // save, its date is shown, and InitYammerGroups keeps the current group choice.
        this.DisplayedScheduleInfo = this.ScheduleInfos?.FirstOrDefault(s => s.TargettedAccount == companyPageId);
        this.SerializedPost = parameter.SerializedPost;
        // Stored schedule dates are UTC; they are shown in local time here and turned back into
        // UTC when a schedule is saved.
        this.ScheduleDate = this.DisplayedScheduleInfo?.SchedulingDate.ToLocalTime();
        this.IsFirstStep = parameter.IsFirstStep;

        // Medias passed by the caller are used only when no schedule entry is found below, because
        // that entry's medias replace them, even with null.
        if (this.Nav.Medias != null)
        {
            this.SelectedMedias = this.Nav.Medias;
        }
        // Starts false; the schedule branch below or UpdatePostPreview can switch it on. For
        // example, two medias from Nav with no schedule leave it false here, and UpdatePostPreview
        // then sets it true because SelectedMedias is not empty.
        this.ShouldSendMedias = false;

        if (this.DisplayedScheduleInfo != null)
        {
            this.SelectedMedias = this.DisplayedScheduleInfo.NativeSharingInfos?.MediasToShare?.ToUploadImageViewModels().ToList();
            // Every path that sets ShouldSendMedias to true first ensures SelectedMedias is not
            // null, so the send paths can read SelectedMedias without a check.
            this.ShouldSendMedias = this.SelectedMedias != null;
        }

        UpdatePostPreview();
    }


    #region ShareSocialNetwork methods
    /// <summary>
    /// Picks one of three displays: the video preview, the selected medias, or the link preview.
    /// The video preview needs a ShareableVideo and either LinkedIn, whatever the page, or Facebook
    /// on a page other than "myAccount". For example, Facebook on "myAccount" with a video falls
    /// into the non-video branch. Exceptions are only logged, so flags set before a throw stay as
    /// they are.
    /// </summary>
    public override void UpdatePostPreview()
    {
        try
        {
            bool isFacebookAsCompany = this.TargetNetwork == DataObject.SocialNetwork.SocialNetworkNameSdo.facebook && this.CompanyPageId != "myAccount";
            bool isLinkedInAsCompany = this.TargetNetwork == DataObject.SocialNetwork.SocialNetworkNameSdo.linkedin;

            if (this.ShareableVideo == null || !(isFacebookAsCompany || isLinkedInAsCompany))
            {
                this.ShouldDisplayVideoPreview = false;

                if (this.SelectedMedias == null || !this.SelectedMedias.Any())
                {
                    // With no medias and no serialized share preview, only the plain post link and
                    // its label are shown.
                    if (string.IsNullOrWhiteSpace(this.Nav.SerializedPostSharePreview))
                    {
                        this.IsPostSharePreviewVisible = false;
                        this.IsGooglePostSharePreviewVisible = false;
                        this.IsPostLinkLabelVisible = true;
                        this.IsPostLinkVisible = true;
                    }
                    else
                    {
                        // Google has its own preview control, so exactly one of the two preview
                        // flags is true in this branch.
                        this.IsPostSharePreviewVisible = this.TargetNetwork != DataObject.SocialNetwork.SocialNetworkNameSdo.google;
                        this.IsGooglePostSharePreviewVisible = this.TargetNetwork == DataObject.SocialNetwork.SocialNetworkNameSdo.google;
                        this.IsPostLinkLabelVisible = false;
                        this.IsPostLinkVisible = false;
                        this.PostSharePreview = JsonConvert
                            .DeserializeObject<PostSharePreview>(this.Nav.SerializedPostSharePreview).ToPostSharePreviewViewModel();
                    }
                }
                else
                {
                    // Selected medias replace any link preview and turn on media sending, which
                    // the send paths check before building a media message.
                    this.IsPostSharePreviewVisible = false;
                    this.IsGooglePostSharePreviewVisible = false;
                    this.ShouldSendMedias = true;
                }
            }
            else
            {
                this.IsPostSharePreviewVisible = false;
                this.IsGooglePostSharePreviewVisible = false;

                // The video preview excludes media sending, so the send paths take the plain
                // message that carries the video id.
                this.ShouldSendMedias = false;
                this.ShouldDisplayVideoPreview = true;
            }
        }
        catch (Exception e)
        {
            //Track
            AppLogger.Instance.TrackException(e);
        }
    }

    /// <summary>
    /// A schedule date that fails validation only shows an error toast. A valid but null
    /// ScheduleDate sends nothing. Otherwise a schedule entry is built and sent with the share mode
    /// still NOW, with the date carried in scheduleInfos.
    /// </summary>
    public override async Task DoSaveCommand()
    {
        // Only if schedule states a well formated date
        if (this.ScheduleDateIsNotValid())
        {
            var message = EmbeddedResources.Share.CoreScheduledShareWrongDate;
            ToastMessagingService.Instance.SendToast(this, Common.Models.ToastMessaging.ToastMessageType.Error, message);
        }
        else
        {
            // Clears the comment when it still equals the placeholder, so the placeholder text is
            // never sent as the comment.
            if (this.Comment == this.CommentPlaceholder) this.Comment = string.Empty;
            if (this.ScheduleDate != null)
            {
                var scheduleInfo = new ScheduleInfoSdo()
                {
                    // We reuse the previous ID if this was for an update purpose
                    Id = this.DisplayedScheduleInfo?.ScheduledId ?? Guid.NewGuid(),
                    ScheduleDate = this.ScheduleDate.Value.ToUniversalTime(),
                    State = DataObject.SocialActions.ScheduledStateSdo.PLANNED,
                    Comment = this.Comment,
                    IsPostAsYourOwn = this.IsPostAsYourOwn,
                    PostSocContentId = null,
                    CreatedContentEditedLink = this.PostLink,
                    IsEndorsementEnabled = this.IsCompanyTaglineChecked,
                    ScheduledOn = this.TargetNetwork
                };

                // Mentions are collected only for LinkedIn when the share details enable them;
                // other targets send an empty list, never null. The mentions come from the shared
                // MentionBox instance, not from this view model.
                var userMentions = new List<SocialNetworkUserSdo>();
                if (this.TargetNetwork == DataObject.SocialNetwork.SocialNetworkNameSdo.linkedin
                    && this.ShareDetails.AreMentionsEnabled)
                {
                    foreach (var mention in MentionBox.Instance.UserMentions)
                    {
                        userMentions.Add(new SocialNetworkUserSdo()
                        {
                            Id = mention.MentionId,
                            Username = mention.UserFullname
                        });
                    }
                }

                // The media message is used only when the share details offer the
                // ShareMultipleMedias option; without that option this falls through to the plain
                // message. Unlike the post and queue paths, this branch does not require
                // ShareableVideo to be null.
                if (this.ShouldSendMedias)
                {
                    var mediaShareOption = this.ShareDetails.AvailableOptions?
                        .FirstOrDefault(o => o.ShareOptionType == ShareOptionTypeSdo.ShareMultipleMedias)
                        as ShareMultipleMediasShareOptionSdo;
                    if (mediaShareOption != null)
                    {
                        // Keeps the shareable medias whose Short matches a selected ShortId, in
                        // the option's own order. These are reference-type items, so setting Order
                        // and Selected changes the objects held by ShareDetails. For example,
                        // selected b (order 1) and a (order 2) against shareable a, b, c give a
                        // list of a and b, with a.Order 2 and b.Order 1; c is left unchanged.
                        var totalMedias = mediaShareOption.ShareableMedias
                            .FindAll(o => this.SelectedMedias.Any(s => s.ShortId == o.Short));
                        foreach (var media in totalMedias)
                        {
                            var uploadedMedia = this.SelectedMedias.FirstOrDefault(s => s.ShortId == media.Short);
                            if (uploadedMedia != null) media.Order = uploadedMedia.Order;
                            media.Selected = true;
                        }

                        var message = new ShareMessage(
                            sender: this,
                            post: this.Post,
                            targetNetworkType: this.TargetNetwork,
                            comment: this.Comment,
                            shareMode: PostShareModePCL.NOW,
                            isEndorsementChecked: this.IsCompanyTaglineChecked,
                            isPostAsYourOwn: this.IsPostAsYourOwn,
                            postSocContentId: null,
                            shareItEditedLink: this.PostLink,
                            yammerGroupId: this.SelectedYammerGroup?.Id,
                            scheduleInfos: scheduleInfo,
                            channelId: this.ChannelId,
                            companyPage: this.CompanyPageId,
                            medias: totalMedias,
                            displayMode: this.DisplayModeToSend,
                            cmsCustomTitle: null, cmsCustomText: null, customImage: null, nativeVideoMediaId: null,
                            teamsShareTarget: null, mentions: userMentions, timeZone: null,
                            shareAISessionId: this.ShareAISessionId);

                        await this.SubmitMessage(message, viewModelFromType: this.Nav.ViewModelFromType);
                        // Returning here keeps the plain message below from also being sent.
                        return;
                    }
                }
                // Plain schedule message: no media list, and the native video id is left out for
                // Facebook on "myAccount". It is null anyway when the share details carry no
                // video.
                var plainMessage = new ShareMessage(
                    sender: this,
                    post: this.Post,
                    targetNetworkType: this.TargetNetwork,
                    comment: this.Comment,
                    shareMode: PostShareModePCL.NOW,
                    isEndorsementChecked: this.IsCompanyTaglineChecked,
                    isPostAsYourOwn: this.IsPostAsYourOwn,
                    postSocContentId: null,
                    shareItEditedLink: this.PostLink,
                    yammerGroupId: this.SelectedYammerGroup?.Id,
                    scheduleInfos: scheduleInfo,
                    channelId: this.ChannelId,
                    companyPage: this.CompanyPageId,
                    nativeVideoMediaId: (this.TargetNetwork == DataObject.SocialNetwork.SocialNetworkNameSdo.facebook && this.CompanyPageId == "myAccount") ? null : this.ShareDetails?.ShareableVideo?.MedId,
                    mentions: userMentions,
                    shareAISessionId: this.ShareAISessionId);

                await this.SubmitMessage(plainMessage, viewModelFromType: this.Nav.ViewModelFromType);
            }
        }
    }

    /// <summary>
    /// Sends the share with mode AlreadyShared, with no schedule, no date check and an empty edited
    /// link. Otherwise it follows the same mention, media and plain message steps as the save path.
    /// </summary>
    public override async Task DoPostCommand()
    {
        if (this.Comment == this.CommentPlaceholder) this.Comment = string.Empty;

        var userMentions = new List<SocialNetworkUserSdo>();
        if (this.TargetNetwork == DataObject.SocialNetwork.SocialNetworkNameSdo.linkedin
            && this.ShareDetails.AreMentionsEnabled)
        {
            foreach (var mention in MentionBox.Instance.UserMentions)
            {
                userMentions.Add(new SocialNetworkUserSdo()
                {
                    Id = mention.MentionId,
                    Username = mention.UserFullname
                });
            }
        }

        if (this.ShouldSendMedias)
        {
            var mediaShareOption = this.ShareDetails.AvailableOptions?
                .FirstOrDefault(o => o.ShareOptionType == ShareOptionTypeSdo.ShareMultipleMedias)
                as ShareMultipleMediasShareOptionSdo;
            // The media message is chosen here only when there is also no shareable video; with a
            // video present, the plain message below carries the video id instead.
            if (mediaShareOption != null && this.ShareableVideo == null)
            {
                var totalMedias = mediaShareOption.ShareableMedias
                    .FindAll(o => this.SelectedMedias.Any(s => s.ShortId == o.Short));
                foreach (var media in totalMedias)
                {
                    var uploadedMedia = this.SelectedMedias.FirstOrDefault(s => s.ShortId == media.Short);
                    if (uploadedMedia != null) media.Order = uploadedMedia.Order;
                    media.Selected = true;
                }

                var message = new ShareMessage(
                    sender: this,
                    post: this.Post,
                    targetNetworkType: this.TargetNetwork,
                    comment: this.Comment,
                    shareMode: PostShareModePCL.AlreadyShared,
                    isEndorsementChecked: this.IsCompanyTaglineChecked,
                    isPostAsYourOwn: this.IsPostAsYourOwn,
                    postSocContentId: null,
                    shareItEditedLink: string.Empty,
                    yammerGroupId: this.SelectedYammerGroup?.Id,
                    scheduleInfos: null,
                    channelId: this.ChannelId,
                    companyPage: this.CompanyPageId,
                    medias: totalMedias,
                    displayMode: this.DisplayModeToSend,
                    cmsCustomTitle: null, cmsCustomText: null, customImage: null, nativeVideoMediaId: null,
                    teamsShareTarget: null, mentions: userMentions, timeZone: null,
                    shareAISessionId: this.ShareAISessionId);

                await this.SubmitMessage(message, viewModelFromType: this.Nav.ViewModelFromType);
                return;
            }
        }
        // Facebook on "myAccount" gets no native video id; every other case sends the share
        // details' video MedId, or null when there is no video.
        var shareableVideo = (this.TargetNetwork == DataObject.SocialNetwork.SocialNetworkNameSdo.facebook && this.CompanyPageId == "myAccount") ? null : this.ShareDetails?.ShareableVideo?.MedId;
        var plainMessage = new ShareMessage(
            sender: this,
            post: this.Post,
            targetNetworkType: this.TargetNetwork,
            comment: this.Comment,
            shareMode: PostShareModePCL.AlreadyShared,
            isEndorsementChecked: this.IsCompanyTaglineChecked,
            isPostAsYourOwn: this.IsPostAsYourOwn,
            postSocContentId: null,
            shareItEditedLink: string.Empty,
            yammerGroupId: this.SelectedYammerGroup?.Id,
            scheduleInfos: null,
            channelId: this.ChannelId,
            companyPage: this.CompanyPageId,
            nativeVideoMediaId: shareableVideo,
            mentions: userMentions,
            shareAISessionId: this.ShareAISessionId);

        await this.SubmitMessage(plainMessage, viewModelFromType: this.Nav.ViewModelFromType);
    }

    /// <summary>
    /// Queues the share with mode ADD_TO_QUEUE. It is the only path that sends a time zone, using
    /// the display name of the device's local zone; otherwise its steps match DoPostCommand.
    /// </summary>
    public override async Task DoAddToQueueCommand()
    {
        if (this.Comment == this.CommentPlaceholder) this.Comment = string.Empty;

        var userMentions = new List<SocialNetworkUserSdo>();
        if (this.TargetNetwork == DataObject.SocialNetwork.SocialNetworkNameSdo.linkedin
            && this.ShareDetails.AreMentionsEnabled)
        {
            foreach (var mention in MentionBox.Instance.UserMentions)
            {
                userMentions.Add(new SocialNetworkUserSdo()
                {
                    Id = mention.MentionId,
                    Username = mention.UserFullname
                });
            }
        }

        if (this.ShouldSendMedias)
        {
            var mediaShareOption = this.ShareDetails.AvailableOptions?
                .FirstOrDefault(o => o.ShareOptionType == ShareOptionTypeSdo.ShareMultipleMedias)
                as ShareMultipleMediasShareOptionSdo;
            // As in DoPostCommand, a shareable video rules out the media message.
            if (mediaShareOption != null && this.ShareableVideo == null)
            {
                var totalMedias = mediaShareOption.ShareableMedias
                    .FindAll(o => this.SelectedMedias.Any(s => s.ShortId == o.Short));
                foreach (var media in totalMedias)
                {
                    var uploadedMedia = this.SelectedMedias.FirstOrDefault(s => s.ShortId == media.Short);
                    if (uploadedMedia != null) media.Order = uploadedMedia.Order;
                    media.Selected = true;
                }

                var message = new ShareMessage(
                    sender: this,
                    post: this.Post,
                    targetNetworkType: this.TargetNetwork,
                    comment: this.Comment,
                    shareMode: PostShareModePCL.ADD_TO_QUEUE,
                    isEndorsementChecked: this.IsCompanyTaglineChecked,
                    isPostAsYourOwn: this.IsPostAsYourOwn,
                    postSocContentId: null,
                    shareItEditedLink: string.Empty,
                    yammerGroupId: this.SelectedYammerGroup?.Id,
                    scheduleInfos: null,
                    channelId: this.ChannelId,
                    companyPage: this.CompanyPageId,
                    medias: totalMedias,
                    displayMode: this.DisplayModeToSend,
                    cmsCustomTitle: null, cmsCustomText: null, customImage: null, nativeVideoMediaId: null,
                    teamsShareTarget: null, mentions: userMentions, timeZone: TimeZoneInfo.Local.DisplayName,
                    shareAISessionId: this.ShareAISessionId);

                await this.SubmitMessage(message, viewModelFromType: this.Nav.ViewModelFromType);
                return;
            }
        }
        var shareableVideo = (this.TargetNetwork == DataObject.SocialNetwork.SocialNetworkNameSdo.facebook && this.CompanyPageId == "myAccount") ? null : this.ShareDetails?.ShareableVideo?.MedId;
        var plainMessage = new ShareMessage(
            sender: this,
            post: this.Post,
            targetNetworkType: this.TargetNetwork,
            comment: this.Comment,
            shareMode: PostShareModePCL.ADD_TO_QUEUE,
            isEndorsementChecked: this.IsCompanyTaglineChecked,
            isPostAsYourOwn: this.IsPostAsYourOwn,
            postSocContentId: null,
            shareItEditedLink: string.Empty,
            yammerGroupId: this.SelectedYammerGroup?.Id,
            scheduleInfos: null,
            channelId: this.ChannelId,
            companyPage: this.CompanyPageId,
            nativeVideoMediaId: shareableVideo,
            mentions: userMentions,
            timeZone: TimeZoneInfo.Local.DisplayName,
            shareAISessionId: this.ShareAISessionId);

        await this.SubmitMessage(plainMessage, viewModelFromType: this.Nav.ViewModelFromType);
    }

    /// <summary>
    /// Confirms a schedule like DoSaveCommand, but the schedule entry has no edited link or post
    /// content id, and shareItEditedLink is null. The plain message here always sends the video
    /// MedId, with no Facebook exception. The comment placeholder is cleared only once a date is
    /// present.
    /// </summary>
    protected override async Task ConfirmSchedule()
	{
        // Only if schedule states a well formated date
        if (this.ScheduleDateIsNotValid())
        {
            var message = EmbeddedResources.Share.CoreScheduledShareWrongDate;
            ToastMessagingService.Instance.SendToast(this, Common.Models.ToastMessaging.ToastMessageType.Error, message);
        }
        else
        {
            if (this.ScheduleDate != null)
            {
                if (this.Comment == this.CommentPlaceholder) this.Comment = string.Empty;
                // The Id is reused from the displayed schedule entry when one exists, so
                // confirming an edit targets the same entry rather than creating a new one.
                var scheduleInfo = new ScheduleInfoSdo()
                {
                    // We reuse the previous ID if this was for an update purpose
                    Id = this.DisplayedScheduleInfo?.ScheduledId ?? Guid.NewGuid(),
                    ScheduleDate = this.ScheduleDate.Value.ToUniversalTime(),
                    State = DataObject.SocialActions.ScheduledStateSdo.PLANNED,
                    Comment = this.Comment,
                    ScheduledOn = this.TargetNetwork,
                    IsPostAsYourOwn = this.IsPostAsYourOwn,
                    IsEndorsementEnabled = this.IsCompanyTaglineChecked
                };

                var userMentions = new List<SocialNetworkUserSdo>();
                if (this.TargetNetwork == DataObject.SocialNetwork.SocialNetworkNameSdo.linkedin
                    && this.ShareDetails.AreMentionsEnabled)
                {
                    foreach (var mention in MentionBox.Instance.UserMentions)
                    {
                        userMentions.Add(new SocialNetworkUserSdo()
                        {
                            Id = mention.MentionId,
                            Username = mention.UserFullname
                        });
                    }
                }


                if (this.ShouldSendMedias)
                {
                    var mediaShareOption = this.ShareDetails.AvailableOptions?
                        .FirstOrDefault(o => o.ShareOptionType == ShareOptionTypeSdo.ShareMultipleMedias)
                        as ShareMultipleMediasShareOptionSdo;
                    // Like the save path, this media branch needs only the ShareMultipleMedias
                    // option, not the absence of a video.
                    if (mediaShareOption != null)
                    {
                        var totalMedias = mediaShareOption.ShareableMedias
                            .FindAll(o => this.SelectedMedias.Any(s => s.ShortId == o.Short));
                        foreach (var media in totalMedias)
                        {
                            var uploadedMedia = this.SelectedMedias.FirstOrDefault(s => s.ShortId == media.Short);
                            if (uploadedMedia != null) media.Order = uploadedMedia.Order;
                            media.Selected = true;
                        }

                        var message = new ShareMessage(
                            sender: this,
                            post: this.Post,
                            targetNetworkType: this.TargetNetwork,
                            comment: this.Comment,
                            shareMode: PostShareModePCL.NOW,
                            isEndorsementChecked: this.IsCompanyTaglineChecked,
                            isPostAsYourOwn: this.IsPostAsYourOwn,
                            postSocContentId: null,
                            shareItEditedLink: null,
                            yammerGroupId: this.SelectedYammerGroup?.Id,
                            scheduleInfos: scheduleInfo,
                            channelId: this.ChannelId,
                            companyPage: this.CompanyPageId,
                            medias: totalMedias,
                            displayMode: this.DisplayModeToSend,
                            cmsCustomTitle: null, cmsCustomText: null, customImage: null, nativeVideoMediaId: null,
                            teamsShareTarget: null, mentions: userMentions, timeZone: null,
                            shareAISessionId: this.ShareAISessionId);

                        await this.SubmitMessage(message, viewModelFromType: this.Nav.ViewModelFromType);
                        return;
                    }
                }
                // Sends the schedule without medias; scheduleInfo carries the date.
                var plainMessage = new ShareMessage(
                    sender: this,
                    post: this.Post,
                    targetNetworkType: this.TargetNetwork,
                    comment: this.Comment,
                    shareMode: PostShareModePCL.NOW,
                    isEndorsementChecked: this.IsCompanyTaglineChecked,
                    isPostAsYourOwn: this.IsPostAsYourOwn,
                    postSocContentId: null,
                    shareItEditedLink: null,
                    yammerGroupId: this.SelectedYammerGroup?.Id,
                    scheduleInfos: scheduleInfo,
                    channelId: this.ChannelId,
                    companyPage: this.CompanyPageId,
                    nativeVideoMediaId: this.ShareDetails?.ShareableVideo?.MedId,
                    mentions: userMentions,
                    shareAISessionId: this.ShareAISessionId);

                await this.SubmitMessage(plainMessage, viewModelFromType: this.Nav.ViewModelFromType);
            }
        }
	}
	#endregion




	/// <summary>
	/// Sets the labels and endorsement settings first, because InitCompanyTagline at the end reads
	/// EndorsementSettings. It then sets up media modes, the comment box, the post link and the
	/// awaited Yammer groups, then the page details. An exception skips all later steps and goes to
	/// ManageViewModelException.
	/// </summary>
	private async Task InitializeLogic()
    {
        try
        {
            this.CustomizeLabel = ShareSocialNetworkInformationService.Instance
                .GetCustomizeYourContentLabel(this.TargetNetwork, this.Post.SocialNetwork(), this.IsPostAsYourOwn);
            this.ScheduleButtonLabel = EmbeddedResources.Share.CreatedContentScheduleButtonLabel;
            this.PostButtonLabel = EmbeddedResources.Share.CreatedContentPostButtonLabel;
            this.ShareScheduledOnLabel = EmbeddedResources.Share.ShareScheduledOnLabel;
            this.ShareNetworkTitleLabel = EmbeddedResources.Share.ShareToNetworkLabel;
            this.EndorsementSettings = SocialShareFactoryService.Instance
                .GetEndorsementSetting(this.TargetNetwork, EltariaApp.Instance.CurrentCompany.EndorsementSettings);
            this.TwitterRemainingCharsShouldBeVisible = false;
            // The remaining-characters counter is shown only for LinkedIn; the Twitter counter is
            // always hidden.
            this.LinkedInRemainingCharsShouldBeVisible =
                (this.TargetNetwork == DataObject.SocialNetwork.SocialNetworkNameSdo.linkedin);

            var availableImageSharingOption = this.ShareDetails.AvailableOptions?
                .FirstOrDefault(o => o.ShareOptionType == ShareOptionTypeSdo.ShareMultipleMedias)
                as ShareMultipleMediasShareOptionSdo;
            if (availableImageSharingOption != null)
            {
                this.MediaDisplayModes = availableImageSharingOption.MediasDisplayModes;
                // SelectedDisplayMode stays null when no display mode is flagged Selected. The
                // media paths then send the carousel mode, a share message's default.
                this.SelectedDisplayMode = this.MediaDisplayModes
                    .FirstOrDefault(m => m.Selected);

                // The media button appears only when more than one media can be shared; with
                // exactly one, it stays hidden.
                this.ShouldDisplayMediasButton =
                    (availableImageSharingOption.ShareableMedias.Count > 1);
            }

            this.InitCommentBox();
            this.InitPostLink();
            await this.InitYammerGroups();

            // If the Nav parameters gives us some precise infos, we use it to set the page information
            if (this.Nav.CompanyPageId.IsNotNullOrWhiteSpace())
            {
                this.UserPicture = this.Nav.UserPicture;
                this.Username = this.Nav.Username;
                // PrepareImpl already set CompanyPageId from this same value; the page is fixed by
                // the caller, which is why HasMultiplePages is false.
                this.CompanyPageId = this.Nav.CompanyPageId;
                this.ShouldDisplayCompanyPagesSelector = true;
                this.HasMultiplePages = false;
            }
            else
            {
                this.InitializeSocialNetworkInfos();
            }

            this.InitCompanyTagline();
        }
        catch (Exception ex)
        {
            this.ManageViewModelException(ex);
        }
    }

    /// <summary>
    /// Runs only for Yammer. It fetches the groups for the current user and post while IsBusy is
    /// set, and leaves YammerGroups unchanged when the service returns null.
    /// </summary>
    private async Task InitYammerGroups()
    {
        // Initialize available Yammer groups
        if (this.TargetNetwork == DataObject.SocialNetwork.SocialNetworkNameSdo.yammer)
        {
            this.IsBusy = true;
            var yammerGroups = await UserService.Instance.GetYammerGroupsAsync(EltariaApp.Instance.CurrentUserProfile.User.Id, this.Post.Id, this.CancellationToken);
            if (yammerGroups != null)
            {
                this.YammerGroups = yammerGroups.ToList();
            }

            // Defaults to the first group only for a new share; when editing a schedule,
            // SelectedYammerGroup is left as is. With no groups, it becomes null.
            if (this.DisplayedScheduleInfo == null) SelectedYammerGroup = YammerGroups?.FirstOrDefault();
            this.IsBusy = false;
        }
    }

    /// <summary>
    /// Looks up the LinkedIn post link setting, which may be absent and then passes null, to build
    /// the link label. PostLink, the post URL, is what the save path sends as the edited link.
    /// </summary>
    private void InitPostLink()
    {
        var postLinkSetting =
            EltariaApp.Instance.CurrentCompany.CompanySettings.Safe()
                .FirstOrDefault(cs => cs.Name == FrontCompanySettingName.LinkedinPostLinkSharingParameters);
        this.PostLinkLabel = this.Post.GetPostLinkShareLabel(this.TargetNetwork, postLinkSetting);
        this.PostLink = this.Post.Url();
    }

    /// <summary>
    /// Derives the tagline text, its visibility, its label and whether it is required from
    /// EndorsementSettings, so it must run after those are loaded.
    /// </summary>
    private void InitCompanyTagline()
    {
        this.CompanyTagline = this.EndorsementSettings.EndorsementTag.ValueOrEmpty();
        if (this.EndorsementSettings.Type != DataObject.Company.Enumerations.EndorsementTypeSdo.Disable)
        {
            // With endorsements not disabled, the tagline is still hidden when
            // ShouldShowFacebookDefault is set. Mandatory endorsements get the label for a
            // required tagline.
            this.IsCompanyTaglineVisible = !this.ShouldShowFacebookDefault;
            this.CompanyTaglineLabel = (this.EndorsementSettings.Type == DataObject.Company.Enumerations.EndorsementTypeSdo.Mandatory) 
                ? EmbeddedResources.Share.CompanyTaglineRequiredLabel 
                : EmbeddedResources.Share.CompanyTaglineLabel;
        }
        else
        {
            this.IsCompanyTaglineVisible = false;
        }

        this.IsCompanyTaglineRequired = (this.EndorsementSettings.Type == DataObject.Company.Enumerations.EndorsementTypeSdo.Mandatory);
        // The checkbox starts from the post's scheduled endorsement value or the default from
        // EndorsementSettings for this network. Every send path reads it as isEndorsementChecked.
        this.IsCompanyTaglineChecked = this.Post.GetScheduledEndorsementValueOrDefault(this.EndorsementSettings, this.TargetNetwork);
    }

    private void DoSelectLkMention(MentionBoxUser mention)
    {
        // Passes this view model as the sender, so the shared MentionBox knows which screen made
        // the selection.
        MentionBox.Instance.OnUserSelected(this, mention);
    }

    #region Navigation defintion
    /// <summary>
    /// Navigation parameter for this screen. The post and share details travel as JSON strings and
    /// are deserialized in PrepareImpl.
    /// </summary>
    public class Navigation
    {
        public Navigation()
        {
        }

        /// <summary>
        /// The optional values default to null. A null companyPageId becomes "myAccount" in
        /// PrepareImpl and makes InitializeLogic load the network details itself instead of using
        /// userPicture and username.
        /// </summary>
        public Navigation(string serializedPost, string serializedShareDetails, string serializedPostSharePreview,
            DataObject.SocialNetwork.SocialNetworkNameSdo targetNetwork, bool isPostAsYourOwn, bool isFirstStep, Type viewModelTypeFrom, Guid? channelId,
            string companyPageId = null, string userPicture = null, string username = null, List<UploadImageViewModel> medias = null)
        {
            this.SerializedPost = serializedPost;
            this.SerializedShareDetails = serializedShareDetails;
            this.TargetNetwork = targetNetwork;
            this.IsPostAsYourOwn = isPostAsYourOwn;
            this.SerializedPostSharePreview = serializedPostSharePreview;
            this.IsFirstStep = isFirstStep;
            this.ViewModelFromType = viewModelTypeFrom;
            this.CompanyPageId = companyPageId;
            this.UserPicture = userPicture;
            this.Username = username;
            this.ChannelId = channelId;
            this.Medias = medias;
        }

        public DataObject.SocialNetwork.SocialNetworkNameSdo TargetNetwork { get; set; }

        /// <summary>
        /// Used only when no schedule entry exists for the page; otherwise the scheduled medias
        /// replace it.
        /// </summary>
        public List<UploadImageViewModel> Medias { get; set; }
        public string SerializedPost { get; set; }
        public string SerializedShareDetails { get; set; }
        public bool IsPostAsYourOwn { get; set; }
        /// <summary>
        /// When null or whitespace, and with no medias and no video preview, the plain post link is
        /// shown instead of a preview.
        /// </summary>
        public string SerializedPostSharePreview { get; set; }
        public bool IsFirstStep { get; set; }
        /// <summary>
        /// Passed to SubmitMessage on every send path.
        /// </summary>
        public Type ViewModelFromType { get; set; }
        public string CompanyPageId { get; set; }
        public string UserPicture { get; set; }
        public string Username { get; set; }
        /// <summary>
        /// Forwarded unchanged as channelId in every ShareMessage.
        /// </summary>
        public Guid? ChannelId { get; set; }
    }
    #endregion

}
