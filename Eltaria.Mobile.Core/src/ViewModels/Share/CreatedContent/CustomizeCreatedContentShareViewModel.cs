/*
 * Builds the screen state for sharing one created-content post to a single social network, then
 * turns the user's choices into a ShareMessage that posts now, schedules, queues or edits a
 * schedule. PrepareImpl copies the navigation parameter into view-model state. Initialize then
 * runs InitializeLogic, which picks the chosen description, finds the existing schedule for the
 * target account, sets up media options, the preview and endorsement settings, and finishes with
 * InitData for labels, post link, comment box, Yammer groups, page identity and tagline.
 * NextCommand picks one route: a direct post, a Facebook link share or a next-steps screen. The
 * post, save, queue and confirm paths share the same comment, mention and media logic but pass
 * different PostShareModePCL values to SubmitMessage.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Social.Yammer;
using MvvmCross.Commands;
using Eltaria.Mobile.Common.SocialNetworks;
using Eltaria.Mobile.Common.NavigationParameters;
using Eltaria.Mobile.Core.Controls.MentionBox;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.MessageBus.Messages.SocialActions;
using Eltaria.Mobile.Core.Services.Share;
using Eltaria.Mobile.Core.Services.SocialNetworks;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.SubCommentBox;
using Eltaria.Mobile.Core.ViewModels.Search;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Share;
using Eltaria.DataObject.Post.Share.ShareOption;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Constants.DataObject.Company;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Controls.SocialNetworks;
using Eltaria.Mobile.Core.Extensions.Errors;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.ViewModels.Share.Base;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Providers.Calendar;
using Eltaria.Mobile.Core.Services.Companies;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.Post.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Upload;
using System.ComponentModel;
using Eltaria.DataObject.Company.Enumerations;
using Eltaria.DataObject.ApiClients;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.MediaPlayers;
using Eltaria.DataObject.SocialActions;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.SocialNetwork.User;
using Eltaria.Mobile.Core.Services.Billing;
using Eltaria.Mobile.Core.Services.Notifications;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Social.ArtificialIntelligence;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions;
using ShareResources = Eltaria.Mobile.EmbeddedResources.Share;

namespace Eltaria.Mobile.Core.ViewModels.Share.CreatedContent;

/// <summary>
/// Acts as the date, time and Yammer group picker view model for the pickers it declares, so those
/// pickers write ScheduleDate and SelectedYammerGroup straight into this state.
/// </summary>
public class
    CustomizeCreatedContentShareViewModel : CustomizeShareOldBaseViewModel<CustomizeCreatedContentShareViewModel.Navigation>,
        ICustomizeShareViewModel, IDatePickerViewModel, ITimePickerViewModel, IYammerGroupPickerViewModel
{
    private bool _isPostLinkEditEnabled;
    /// <summary>
    /// Set once in InitializeLogic from Nav.SelectedDescriptionId and read by every command path
    /// for its PscId, title, text and crop image, so no command can run before initialization
    /// completes.
    /// </summary>
    private CreatedContentDescriptionSdo _selectedDescription;
        
    public override Task Initialize()
    {
        return InitializeLogic();
    }

    /// <summary>
    /// Runs each time the view appears, so the bottom navigation is hidden again after returning
    /// from a pushed screen.
    /// </summary>
    public override void ViewAppeared()
    {
        this.IsBottomNavigationVisible(false);
    }

    /// <summary>
    /// Each read of these expression-bodied properties builds a new command instance. PostCommand
    /// and SaveCommand hide the base members, so callers typed as the base class get the base
    /// commands instead.
    /// </summary>
    public IMvxAsyncCommand NextCommand => new MvxAsyncCommand(DoNextCommand);

    public new IMvxAsyncCommand PostCommand => new MvxAsyncCommand(DoPostCommand);

    public new IMvxAsyncCommand SaveCommand => new MvxAsyncCommand(DoSaveCommand);

    public bool IsPostLinkEditEnabled
    {
        get => _isPostLinkEditEnabled;
        set => SetProperty(ref _isPostLinkEditEnabled, value);
    }

    public Navigation Nav { get; set; }

    /// <summary>
    /// Must run before InitializeLogic, which reads Nav, Post, ShareDetails and TargetNetwork from
    /// the state copied here.
    /// </summary>
    protected override void PrepareImpl(Navigation parameter)
    {
        Nav = parameter;
        ViewModelFromType = Nav.ViewModelFromType;
        ShareDetails = Nav.ShareDetails;
        Post = Nav.Post;
        TargetNetwork = Nav.TargetNetwork;
        IsFirstStep = Nav.IsFirstStep;
        ChannelId = Nav.ChannelId;

        if (ShareDetails != null)
        {
            AvailableTags = ShareDetails.CommentTags;
                
            // Past schedules are removed from ShareDetails.Schedules in place, so the caller's
            // share details lose them too. The cutoff is the current UTC time.
            ShareDetails.Schedules?.RemoveAll(s => s.SchedulingDate < DateTime.UtcNow);
            // ScheduleInfos is a separate list built after the past entries are dropped. Later
            // code reads from it, so it holds only future schedules.
            ScheduleInfos = ShareDetails.Schedules?.ToList();

            if (ShareDetails.ShareableVideo != null)
            {
                // VideoUrl is built from the source post id, not from the video's own id, with the
                // device flavour chosen from the running platform (Droid or Touch).
                ShareableVideo = new EltariaMediaVideoViewModel
                {
                    ThumbnaiUrl = ImageCdnService.GetMediaUrlFromShortId(ShareDetails.ShareableVideo.PictureShort),
                    VideoUrl = ImageCdnService.GetVideoUrlFromShortId(ShareDetails.SourcePostId.ToString(), EltariaApp.Instance.CurrentDevice.IsDroid? DeviceName.Droid : DeviceName.Touch),
                    Type = EltariaMediaGalleryItemType.Video
                };
                    
                // Maps the API provider enum onto the player enum by member name. A name with no
                // counterpart in EmbedMediaPlayerProviderSdo leaves Provider null rather than
                // failing.
                if (Enum.TryParse(typeof(EmbedMediaPlayerProviderSdo), ShareDetails.ShareableVideo.EmbedMediaProvider.ToString(),
                        out var provderVideo))
                {
                    ShareableVideo.Provider = (EmbedMediaPlayerProviderSdo)provderVideo;
                }
                else
                {
                    ShareableVideo.Provider = null;
                }
                    
                // Called only after the URLs, type and Provider are all assigned on the new view
                // model.
                ShareableVideo.ConfigureVideoInfos();
            }
        }
    }

    private async Task InitializeLogic()
    {
        // Single throws InvalidOperationException when no description, or more than one, carries
        // the requested id. This line sits outside the try below, so such a failure escapes
        // Initialize.
        _selectedDescription = Post.CreatedContentDescriptions.Single(d => d.PscId == Nav.SelectedDescriptionId);
            
        // "myAccount" stands for the user's personal account when no company page was given.
        // UpdatePostPreview compares against the same literal to tell a Facebook page share from a
        // personal one.
        string companyPageId = Nav.CompanyPageId ?? "myAccount";
        CompanyPageId = companyPageId;
            
        // A schedule is shown only when its TargettedAccount equals this id. For example, a page
        // id "p1" with schedules for "myAccount" and "p1" picks the "p1" entry, and no match means
        // a new share.
        DisplayedScheduleInfo = ScheduleInfos?.FirstOrDefault(s => s.TargettedAccount == companyPageId);

        // Schedules are held in UTC, as the cutoff against DateTime.UtcNow shows, so the date is
        // converted to local time for the pickers. DoSaveCommand and ConfirmSchedule convert it
        // back with ToUniversalTime.
        ScheduleDate = DisplayedScheduleInfo?.SchedulingDate.ToLocalTime();
            
        // Media settings come only from the ShareMultipleMedias option. Without it,
        // MediaDisplayModes, SelectedDisplayMode and ShouldDisplayMediasButton keep their earlier
        // values.
        var option =
            ShareDetails.AvailableOptions?.FirstOrDefault(o => o.ShareOptionType == ShareOptionTypeSdo.ShareMultipleMedias);
        if (option is ShareMultipleMediasShareOptionSdo share)
        {
            MediaDisplayModes = share.MediasDisplayModes;

            SelectedDisplayMode = MediaDisplayModes.FirstOrDefault(m => m.Selected);
            // The media button appears only when there is a choice to make. One shareable media
            // gives false and two or more give true.
            ShouldDisplayMediasButton = share.ShareableMedias.Count > 1;
        }
            
        if (Nav.Medias != null)
        {
            SelectedMedias = Nav.Medias;
        }

        ShouldSendMedias = false;

        // For LinkedIn, the crop image falls back to the post's thumbnail when it is null or
        // empty, and the title goes in the third argument with an empty second one. For other
        // networks, title and text fill the second and third arguments, and the last flag is true
        // only for GooglePlusBrand.
        if (TargetNetwork == SocialNetworkNameSdo.linkedin)
        {
            PostSharePreview = new PostSharePreviewViewModel(string.IsNullOrEmpty(_selectedDescription.ImageUrlCrop)? Post.ContentImageThumbnailUrl : 
                    _selectedDescription.ImageUrlCrop, string.Empty, _selectedDescription.Title,
                    null, null, null, false);
        }
        else
        {
            PostSharePreview = new PostSharePreviewViewModel(_selectedDescription.ImageUrlCrop,
                _selectedDescription.Title, _selectedDescription.Text, null, null, null, TargetNetwork == SocialNetworkNameSdo.GooglePlusBrand);
        }

        // An existing schedule replaces any media passed through navigation with the media stored
        // on that schedule. This becomes null when the schedule has no native sharing infos or
        // media list.
        if (DisplayedScheduleInfo != null)
        {
            SelectedMedias = DisplayedScheduleInfo.NativeSharingInfos?.MediasToShare?.ToUploadImageViewModels()?.ToList();
            ShouldSendMedias = true;
        }

        // Recomputes ShouldSendMedias and the preview flags from SelectedMedias and the video
        // state. The values set above are only inputs, and the ones this method sets are the ones
        // the commands read.
        UpdatePostPreview();
            
        // Must be set before InitData, because InitCompanyTagline reads EndorsementSettings
        // without a null check.
        EndorsementSettings =
            SocialShareFactoryService.Instance.GetEndorsementSetting(TargetNetwork,
                EltariaApp.Instance.CurrentCompany.EndorsementSettings);

        // Only failures inside InitData go to ManageViewModelException. Earlier steps, such as the
        // description lookup, propagate out of Initialize.
        try
        {
            await InitData();
        }
        catch (Exception e)
        {
            ManageViewModelException(e);
        };
    }

    /// <summary>
    /// Chooses the route in a fixed order: content check, Facebook link share, direct post when
    /// scheduling is off and nothing is scheduled, direct post for Yammer, then one of two
    /// next-steps screens. Any exception is logged and swallowed.
    /// </summary>
    private async Task DoNextCommand()
    {
        try
        {
            // A false result stops everything, so no route runs for content the check rejects.
            if (!await CheckAppropriateContent())
            {
                return;
            }

            // In Facebook default mode, either the 2018 share mode or a missing company-page
            // permission sends the share through FacebookService.ShareLink. No ShareMessage is
            // built and the schedule is ignored.
            if (ShouldShowFacebookDefault &&
                TargetNetwork == SocialNetworkNameSdo.facebook)
            {
                if (EltariaApp.Instance.CurrentCompanyParameters.IsFacebookShareMode2018 ||
                    !EltariaApp.Instance.CurrentCompanyParameters.IsFacebookCompanyPagePermissionGranted)
                {
                    // On iOS this screen closes before the link share starts. On other platforms
                    // it stays open.
                    if (EltariaApp.Instance.CurrentDevice.IsIos)
                    {
                        Close();
                    }

                    await FacebookService.Instance.ShareLink(ChannelId, Post.Id, false, ViewModelFromType,
                        PostLink, _selectedDescription.PscId);
                    return;
                }
            }

            // With scheduling disabled and no existing schedule, the post goes out at once. An
            // existing schedule still reaches the scheduled next steps even when scheduling is
            // off.
            if (DisplayedScheduleInfo == null &&
                !EltariaApp.Instance.CurrentCompanyParameters.IsSchedulingEnabled)
            {
                // Execute starts the async command without awaiting it, so this method returns
                // before posting finishes. The surrounding catch does not see failures from that
                // command.
                PostCommand.Execute();
                return;
            }

            // Yammer posts directly even when scheduling is enabled, but only when the check above
            // did not already post it.
            if (TargetNetwork == SocialNetworkNameSdo.yammer)
            {
                PostCommand.Execute();
                return;
            }

            // A new share offers the next steps for a fresh post, with the add-to-queue button
            // shown as ShareDetails allows.
            if (DisplayedScheduleInfo == null)
            {
                XService.Instance.ShareNavigationClient.ShowShareNextSteps(this, TargetNetwork,
                    Post.SocialNetwork(), false,
                    ShareDetails.DisplayAddToQueueButton);
                return;
            }

            // An existing schedule gets the edit variant, with CanSaveScheduleModifications
            // deciding whether changes can be saved.
            XService.Instance.ShareNavigationClient.ShowScheduledShareNextSteps(this, TargetNetwork,
                Post.SocialNetwork(), false, CanSaveScheduleModifications);
        }
        catch (Exception e)
        {
            AppLogger.Instance.TrackException(e);
        }
    }

    /// <summary>
    /// Builds an immediate share in Validate mode with no schedule info.
    /// </summary>
    public override Task DoPostCommand()
    {
        // The placeholder text is cleared so it is never sent as the user's comment.
        if (Comment == CommentPlaceholder)
        {
            Comment = string.Empty;
        }

        // Mentions are collected only for LinkedIn when ShareDetails enables them, and are read
        // from the shared MentionBox singleton. Every other case sends an empty list.
        var mentions = new List<SocialNetworkUserSdo>();
        if (TargetNetwork == SocialNetworkNameSdo.linkedin && ShareDetails.AreMentionsEnabled)
        {
            foreach (UserMention userMention in MentionBox.Instance.UserMentions)
            {
                mentions.Add(new SocialNetworkUserSdo
                {
                    Id = userMention.MentionId,
                    Username = userMention.UserFullname
                });
            }
        }

        ShareMessage message;

        // With media to send and a multiple-medias option, the chosen media travel with the
        // display mode. Without that option, the message falls back to the native video id.
        if (ShouldSendMedias)
        {
            var option =
                ShareDetails.AvailableOptions?.FirstOrDefault(o => o.ShareOptionType == ShareOptionTypeSdo.ShareMultipleMedias);
            if (option is ShareMultipleMediasShareOptionSdo share)
            {
                // Keeps the option's media whose Short matches a selected ShortId, in the option's
                // order. These are the same objects held by ShareDetails, so Order and Selected
                // are changed there too. For example, with shareable A, B, C and selected C (order
                // 1) and A (order 2), the result is [A, C] with A.Order 2 and C.Order 1.
                var medias = share.ShareableMedias.FindAll(o => SelectedMedias.Any(s => s.ShortId == o.Short));
                foreach (var media in medias)
                {
                    var image = SelectedMedias.FirstOrDefault(s => s.ShortId == media.Short);
                    if (image != null)
                    {
                        media.Order = image.Order;
                    }

                    media.Selected = true;
                }
                    
                message = new ShareMessage(this, Post, TargetNetwork,
                    Comment, PostShareModePCL.Validate, IsCompanyTaglineChecked, false, _selectedDescription.PscId,
                    PostLink, SelectedYammerGroup?.Id, null, ChannelId, CompanyPageId, medias,
                    DisplayModeToSend, mentions:mentions, shareAISessionId: ShareAISessionId);
            }
            else
            {
                message = new ShareMessage(this, Post, TargetNetwork,
                    Comment, PostShareModePCL.Validate, IsCompanyTaglineChecked, false, _selectedDescription.PscId,
                    PostLink, SelectedYammerGroup?.Id, null, ChannelId, CompanyPageId, mentions:mentions, shareAISessionId: ShareAISessionId, nativeVideoMediaId: ShareDetails?.ShareableVideo?.MedId);
            }
        }
        else
        {
            message = new ShareMessage(this, Post, TargetNetwork,
                Comment, PostShareModePCL.Validate, IsCompanyTaglineChecked, false, _selectedDescription.PscId,
                PostLink, SelectedYammerGroup?.Id, null, ChannelId, CompanyPageId, mentions:mentions, shareAISessionId: ShareAISessionId, nativeVideoMediaId: ShareDetails?.ShareableVideo?.MedId);
        }
            
        return SubmitMessage(message, Nav.ViewModelFromType);
    }

    /// <summary>
    /// Creates or updates a schedule: the message uses NOW mode and carries a ScheduleInfoSdo. An
    /// invalid date shows a toast and sends nothing.
    /// </summary>
    public override Task DoSaveCommand()
    {
        if (ScheduleDateIsNotValid())
        {
            string errorMessage = ShareResources.CoreScheduledShareWrongDate;
            ToastMessagingService.Instance.SendToast(this, Common.Models.ToastMessaging.ToastMessageType.Error,
                errorMessage, MvxMsgToast.ToastLength.Long);
            return Task.CompletedTask;
        }
            
        if (Comment == CommentPlaceholder)
        {
            Comment = string.Empty;
        }
            
        // A null date returns silently, after the placeholder has already been cleared from
        // Comment.
        if (ScheduleDate == null)
        {
            return Task.CompletedTask;
        }
            
        // Reusing the displayed schedule's ScheduledId makes this an update of that schedule,
        // while a new Guid creates one. The local date is stored as UTC, so 14:00 local at UTC+2
        // is saved as 12:00 UTC.
        var scheduleInfo = new ScheduleInfoSdo
        {
            Id = DisplayedScheduleInfo?.ScheduledId ?? Guid.NewGuid(),
            ScheduleDate = ScheduleDate.Value.ToUniversalTime(),
            State = ScheduledStateSdo.PLANNED,
            Comment = Comment,
            IsPostAsYourOwn = false,
            PostSocContentId = _selectedDescription.PscId,
            CreatedContentEditedLink = PostLink,
            IsEndorsementEnabled = IsCompanyTaglineChecked
        };

        var mentions = new List<SocialNetworkUserSdo>();
        if (TargetNetwork == SocialNetworkNameSdo.linkedin && ShareDetails.AreMentionsEnabled)
        {
            foreach (UserMention userMention in MentionBox.Instance.UserMentions)
            {
                mentions.Add(new SocialNetworkUserSdo
                {
                    Id = userMention.MentionId,
                    Username = userMention.UserFullname
                });
            }
        }

        ShareMessage message;

        if (ShouldSendMedias)
        {
            var option =
                ShareDetails.AvailableOptions?.FirstOrDefault(o => o.ShareOptionType == ShareOptionTypeSdo.ShareMultipleMedias);
            if (option is ShareMultipleMediasShareOptionSdo share)
            {
                var medias = share.ShareableMedias.FindAll(o => SelectedMedias.Any(s => s.ShortId == o.Short));
                foreach (var media in medias)
                {
                    var image = SelectedMedias.FirstOrDefault(s => s.ShortId == media.Short);
                    if (image != null)
                    {
                        media.Order = image.Order;
                    }

                    media.Selected = true;
                }

                message = new ShareMessage(this, Post, TargetNetwork,
                    Comment, PostShareModePCL.NOW, IsCompanyTaglineChecked, false, _selectedDescription.PscId,
                    PostLink, SelectedYammerGroup?.Id, scheduleInfo, ChannelId, CompanyPageId, medias,
                    DisplayModeToSend, mentions:mentions, shareAISessionId: ShareAISessionId);
            }
            else
            {
                message = new ShareMessage(this, Post, TargetNetwork,
                    Comment, PostShareModePCL.NOW, IsCompanyTaglineChecked, false, _selectedDescription.PscId,
                    PostLink, SelectedYammerGroup?.Id, scheduleInfo, ChannelId, CompanyPageId, mentions:mentions, shareAISessionId: ShareAISessionId, nativeVideoMediaId: ShareDetails?.ShareableVideo?.MedId);
            }
        }
        else
        {
            message = new ShareMessage(this, Post, TargetNetwork,
                Comment, PostShareModePCL.NOW, IsCompanyTaglineChecked, false, _selectedDescription.PscId,
                PostLink, SelectedYammerGroup?.Id, scheduleInfo, ChannelId, CompanyPageId, mentions:mentions, shareAISessionId: ShareAISessionId, nativeVideoMediaId: ShareDetails?.ShareableVideo?.MedId);
        }
            
        return SubmitMessage(message, Nav.ViewModelFromType);
    }

    /// <summary>
    /// Queues the share: ADD_TO_QUEUE mode, no schedule info, and the device's time zone sent as
    /// its localized display name.
    /// </summary>
    public override Task DoAddToQueueCommand()
    {
        if (Comment == CommentPlaceholder)
        {
            Comment = string.Empty;
        }

        var mentions = new List<SocialNetworkUserSdo>();
        if (TargetNetwork == SocialNetworkNameSdo.linkedin && ShareDetails.AreMentionsEnabled)
        {
            foreach (UserMention userMention in MentionBox.Instance.UserMentions)
            {
                mentions.Add(new SocialNetworkUserSdo
                {
                    Id = userMention.MentionId,
                    Username = userMention.UserFullname
                });
            }
        }

        ShareMessage message;

        if (ShouldSendMedias)
        {
            var option =
                ShareDetails.AvailableOptions?.FirstOrDefault(o => o.ShareOptionType == ShareOptionTypeSdo.ShareMultipleMedias);
            if (option is ShareMultipleMediasShareOptionSdo share)
            {
                var medias = share.ShareableMedias.FindAll(o => SelectedMedias.Any(s => s.ShortId == o.Short));
                foreach (var media in medias)
                {
                    var image = SelectedMedias.FirstOrDefault(s => s.ShortId == media.Short);
                    if (image != null)
                    {
                        media.Order = image.Order;
                    }

                    media.Selected = true;
                }
                    
                message = new ShareMessage(this, Post, TargetNetwork,
                    Comment, PostShareModePCL.ADD_TO_QUEUE, IsCompanyTaglineChecked, false, _selectedDescription.PscId,
                    PostLink, SelectedYammerGroup?.Id, null, ChannelId, CompanyPageId, medias,
                    DisplayModeToSend, mentions:mentions, timeZone: TimeZoneInfo.Local.DisplayName, shareAISessionId: ShareAISessionId);
            }
            else
            {
                message = new ShareMessage(this, Post, TargetNetwork,
                    Comment, PostShareModePCL.ADD_TO_QUEUE, IsCompanyTaglineChecked, false, _selectedDescription.PscId,
                    PostLink, SelectedYammerGroup?.Id, null, ChannelId, CompanyPageId, mentions:mentions, timeZone: TimeZoneInfo.Local.DisplayName, shareAISessionId: ShareAISessionId, nativeVideoMediaId: ShareDetails?.ShareableVideo?.MedId);
            }
        }
        else
        {
            message = new ShareMessage(this, Post, TargetNetwork,
                Comment, PostShareModePCL.ADD_TO_QUEUE, IsCompanyTaglineChecked, false, _selectedDescription.PscId,
                PostLink, SelectedYammerGroup?.Id, null, ChannelId, CompanyPageId, mentions:mentions, timeZone: TimeZoneInfo.Local.DisplayName, shareAISessionId: ShareAISessionId, nativeVideoMediaId: ShareDetails?.ShareableVideo?.MedId);
        }
            
        return SubmitMessage(message, Nav.ViewModelFromType);
    }

    /// <summary>
    /// Decides which preview to show and whether media are sent. A video preview needs a shareable
    /// video and a target of LinkedIn or a Facebook company page.
    /// </summary>
    public override void UpdatePostPreview()
    {
        // Facebook counts only when CompanyPageId is not the "myAccount" literal. A video shared
        // to a personal Facebook account therefore falls back to the link or media preview.
        var showOption = TargetNetwork == SocialNetworkNameSdo.linkedin || (TargetNetwork == SocialNetworkNameSdo.facebook && CompanyPageId != "myAccount");
        if (ShareableVideo == null || !showOption)
        {
            ShouldDisplayVideoPreview = false;
            // With no selected media, the link preview shows: the Google variant for
            // GooglePlusBrand and the standard one for every other network. With one or more
            // selected media, both previews hide and media are sent.
            if (SelectedMedias == null || !SelectedMedias.Any())
            {
                ShouldSendMedias = false;
                IsPostSharePreviewVisible = TargetNetwork != SocialNetworkNameSdo.GooglePlusBrand;
                IsGooglePostSharePreviewVisible = TargetNetwork == SocialNetworkNameSdo.GooglePlusBrand;
            }
            else
            {
                IsPostSharePreviewVisible = false;
                IsGooglePostSharePreviewVisible = false;
                ShouldSendMedias = true;
            }
        }
        else
        {
            // A video preview replaces both link previews and stops media from being sent, so the
            // native video id path in the commands applies.
            IsPostSharePreviewVisible = false;
            IsGooglePostSharePreviewVisible = false;
            ShouldSendMedias = false;
            ShouldDisplayVideoPreview = true;
        }
    }

    /// <summary>
    /// Order matters here. InitPostLink reads SelectedMedias set by InitializeLogic, the Yammer
    /// load is awaited before the page identity is chosen, and InitCompanyTagline runs last using
    /// EndorsementSettings.
    /// </summary>
    public async Task InitData()
    {
        CustomizeLabel = ShareSocialNetworkInformationService.Instance.GetCustomizeYourContentLabel(TargetNetwork,
            Post.SocialNetwork(), false);
        ScheduleButtonLabel = ShareResources.CreatedContentScheduleButtonLabel;
        PostButtonLabel = ShareResources.CreatedContentPostButtonLabel;
        ShareScheduledOnLabel = ShareResources.ShareScheduledOnLabel;
        ShareNetworkTitleLabel = ShareResources.ShareToNetworkLabel;

        TwitterRemainingCharsShouldBeVisible = TargetNetwork == SocialNetworkNameSdo.twitter;
        LinkedInRemainingCharsShouldBeVisible = TargetNetwork == SocialNetworkNameSdo.linkedin;

        InitPostLink();

        InitCommentBox(_selectedDescription.PscId);
            
        await InitYammerGroups();

        // A page id from navigation fixes the identity to that single page, using the picture and
        // name passed in. Whitespace-only ids count as absent here, while the null check in
        // InitializeLogic keeps them.
        if (Nav.CompanyPageId.IsNotNullOrWhiteSpace())
        {
            UserPicture = Nav.UserPicture;
            Username = Nav.Username;
            CompanyPageId = Nav.CompanyPageId;
            ShouldDisplayCompanyPagesSelector = true;
            HasMultiplePages = false;
        }
        else
        {
            InitializeSocialNetworkInfos();
        }
            
        InitCompanyTagline();
    }

    /// <summary>
    /// Only Yammer targets load groups, and IsBusy brackets the request. A null result leaves any
    /// earlier YammerGroups value in place.
    /// </summary>
    private async Task InitYammerGroups()
    {
        if (TargetNetwork == SocialNetworkNameSdo.yammer)
        {
            IsBusy = true;
            var yammerGroups = await UserService.Instance.GetYammerGroupsAsync(EltariaApp.Instance.CurrentUserProfile.User.Id, Post.Id, CancellationToken, false);
            if (yammerGroups != null)
            {
                YammerGroups = yammerGroups.ToList();
            }
                
            // Only new shares default to the first group, which is null when the list is empty. A
            // scheduled share keeps whatever group was already set.
            if (DisplayedScheduleInfo == null)
            {
                SelectedYammerGroup = YammerGroups?.ElementAtOrDefault(0);
            }
            IsBusy = false;
        }
    }

    private void InitPostLink()
    {
        // The setting is null when the company has none by that name, and null is passed through
        // as is to each post-link helper below.
        var linkAllowModification =
            EltariaApp.Instance.CurrentCompany.CompanySettings.FirstOrDefault(cs =>
                cs.Name == FrontCompanySettingName.PostLinkAllowModification);
        
        PostLinkLabel = Post.GetPostLinkShareLabel(TargetNetwork, linkAllowModification);
        PostLink = Post.GetScheduledPostLink(EltariaApp.Instance.CurrentUserProfile.User,TargetNetwork);
        IsPostLinkEditEnabled = Post.IsPostLinkEditEnabled(linkAllowModification);
        IsPostLinkVisible = Post.IsPostLinkVisible(TargetNetwork, linkAllowModification);
        // Whether media were selected is passed in, so label visibility can depend on the media
        // state established in InitializeLogic.
        IsPostLinkLabelVisible = Post.IsPostLinkLabelVisible(TargetNetwork, linkAllowModification,
            SelectedMedias != null);
    }
        
    /// <summary>
    /// Derives the tagline's text, visibility, label, required flag and initial checked state from
    /// EndorsementSettings for the target network.
    /// </summary>
    private void InitCompanyTagline()
    {
        CompanyTagline = EndorsementSettings.EndorsementTag.ValueOrEmpty();
        if (EndorsementSettings.Type != EndorsementTypeSdo.Disable)
        {
            // Even when endorsement is enabled, the tagline is hidden in Facebook default mode.
            IsCompanyTaglineVisible = !ShouldShowFacebookDefault;
            CompanyTaglineLabel = EndorsementSettings.Type == EndorsementTypeSdo.Mandatory
                 ? ShareResources.CompanyTaglineRequiredLabel
                : ShareResources.CompanyTaglineLabel;
        }
        else
        {
            IsCompanyTaglineVisible = false;
        }
            
        // Set outside the branch, so a Disable setting always clears the required flag.
        IsCompanyTaglineRequired = EndorsementSettings.Type == EndorsementTypeSdo.Mandatory;
        IsCompanyTaglineChecked = Post.GetScheduledEndorsementValueOrDefault(EndorsementSettings, TargetNetwork);
    }

    /// <summary>
    /// Edits an existing schedule in Edit mode and awaits the submit. Its validation, date
    /// conversion and schedule id reuse match DoSaveCommand.
    /// </summary>
    protected override async Task ConfirmSchedule()
    {
        if (ScheduleDateIsNotValid())
        {
            string errorMessage = ShareResources.CoreScheduledShareWrongDate;
            ToastMessagingService.Instance.SendToast(this, Common.Models.ToastMessaging.ToastMessageType.Error,
                errorMessage, MvxMsgToast.ToastLength.Long);
            return;
        }
            
        if (Comment == CommentPlaceholder)
        {
            Comment = string.Empty;
        }
            
        if (ScheduleDate == null)
        {
            return;
        }

        var scheduleInfo = new ScheduleInfoSdo
        {
            Id = DisplayedScheduleInfo?.ScheduledId ?? Guid.NewGuid(),
            ScheduleDate = ScheduleDate.Value.ToUniversalTime(),
            State = ScheduledStateSdo.PLANNED,
            Comment = Comment,
            IsPostAsYourOwn = false,
            PostSocContentId = _selectedDescription.PscId,
            CreatedContentEditedLink = PostLink,
            IsEndorsementEnabled = IsCompanyTaglineChecked
        };

        var mentions = new List<SocialNetworkUserSdo>();
        if (TargetNetwork == SocialNetworkNameSdo.linkedin && ShareDetails.AreMentionsEnabled)
        {
            foreach (UserMention userMention in MentionBox.Instance.UserMentions)
            {
                mentions.Add(new SocialNetworkUserSdo
                {
                    Id = userMention.MentionId,
                    Username = userMention.UserFullname
                });
            }
        }

        ShareMessage message;

        if (ShouldSendMedias)
        {
            var option =
                ShareDetails.AvailableOptions?.FirstOrDefault(o => o.ShareOptionType == ShareOptionTypeSdo.ShareMultipleMedias);
            if (option is ShareMultipleMediasShareOptionSdo share)
            {
                var medias = share.ShareableMedias.FindAll(o => SelectedMedias.Any(s => s.ShortId == o.Short));
                foreach (var media in medias)
                {
                    var image = SelectedMedias.FirstOrDefault(s => s.ShortId == media.Short);
                    if (image != null)
                    {
                        media.Order = image.Order;
                    }

                    media.Selected = true;
                }

                message = new ShareMessage(this, Post, TargetNetwork,
                    Comment, PostShareModePCL.Edit, IsCompanyTaglineChecked, false, _selectedDescription.PscId,
                    PostLink, SelectedYammerGroup?.Id, scheduleInfo, ChannelId, CompanyPageId, medias,
                    DisplayModeToSend, mentions:mentions, shareAISessionId: ShareAISessionId);
            }
            else
            {
                message = new ShareMessage(this, Post, TargetNetwork,
                    Comment, PostShareModePCL.Edit, IsCompanyTaglineChecked, false, _selectedDescription.PscId,
                    PostLink, SelectedYammerGroup?.Id, scheduleInfo, ChannelId, CompanyPageId, mentions:mentions, shareAISessionId: ShareAISessionId, nativeVideoMediaId: ShareDetails?.ShareableVideo?.MedId);
            }
        }
        else
        {
            message = new ShareMessage(this, Post, TargetNetwork,
                Comment, PostShareModePCL.Edit, IsCompanyTaglineChecked, false, _selectedDescription.PscId,
                PostLink, SelectedYammerGroup?.Id, scheduleInfo, ChannelId, CompanyPageId, mentions:mentions, shareAISessionId: ShareAISessionId, nativeVideoMediaId: ShareDetails?.ShareableVideo?.MedId);
        }
            
        await SubmitMessage(message, Nav.ViewModelFromType);
    }

    /// <summary>
    /// Carries the data needed to open this screen. SelectedDescriptionId must match exactly one
    /// description on Post, and a null CompanyPageId means the personal account.
    /// </summary>
    public class Navigation
    {
        public Navigation()
        {
        }

        /// <summary>
        /// The parameterless constructor leaves every member at its default. This one sets all of
        /// them, and the trailing optionals are left null when not given.
        /// </summary>
        public Navigation(EltariaPostSdo post, ScheduleInfoSdo scheduleInfos,
            MobileShareDetailSdo shareDetails,
            Guid selectedDescriptionId,
            SocialNetworkNameSdo targetNetwork, bool isFirstStep, Type viewModelFromType,
            Guid? channelId, string companyPageId = null, string userPicture = null, string username = null, List<UploadImageViewModel> medias = null)
        {
            Post = post;
            ScheduleInfos = scheduleInfos;
            ShareDetails = shareDetails;
            SelectedDescriptionId = selectedDescriptionId;
            TargetNetwork = targetNetwork;
            IsFirstStep = isFirstStep;
            ViewModelFromType = viewModelFromType;
            CompanyPageId = companyPageId;
            UserPicture = userPicture;
            Username = username;
            ChannelId = channelId;
            Medias = medias;
        }
            
        public List<UploadImageViewModel> Medias { get; set; }

        public MobileShareDetailSdo ShareDetails { get; set; }
        public SocialNetworkNameSdo TargetNetwork { get; set; }
        public Guid SelectedDescriptionId { get; set; }
        public EltariaPostSdo Post { get; set; }
        public ScheduleInfoSdo ScheduleInfos { get; set; }
        public bool IsFirstStep { get; set; }
        public Type ViewModelFromType { get; set; }
        public string CompanyPageId { get; set; }
        public string UserPicture { get; set; }
        public string Username { get; set; }
        public Guid? ChannelId { get; set; }
    }
}
