/*
 * Drives the screen where a post is customised and shared to one social network (TargetNetwork),
 * posted now, queued, or scheduled for a chosen account or company page. PrepareImpl stores the
 * Navigation parameter, then InitializeLogic deserializes the post, share details and optional
 * preview from it. It also works out which account and schedule are shown, which medias are
 * selected, and fills the labels, comment and tagline. The save, post, queue and confirm-schedule
 * paths each build a ShareMessage from this shared state and pass it to SubmitMessage with the
 * calling view model type. DoShowCompanyPages lets the user switch account, re-deriving medias,
 * schedule, comment and tagline for the chosen page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Share;
using Eltaria.DataObject.Post.Share.ShareOption;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.Share;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Controls.MentionBox;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.MessageBus.Messages.SocialActions;
using Eltaria.Mobile.Core.Services.Analytics;
using Eltaria.Mobile.Core.Services.Authentication;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Share;
using Eltaria.Mobile.Core.Services.SocialNetworks;
using Eltaria.Mobile.Core.ViewModels.Autoshare;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.CompanyPage;
using Eltaria.Mobile.Core.ViewModels.Share.Base;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels.Extensions;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.EmbeddedResources;
using MvvmCross.Commands;
using Renlaro.ZalreTix.WebAPI.Entities.PCL;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions;
using Eltaria.DataObject.Company.Enumerations;
using Eltaria.DataObject.SocialActions;
using Newtonsoft.Json;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Eltaria.DataObject.CompanyPage;
using Eltaria.DataObject.Extensions;
using Eltaria.Mobile.Core.Services.Users;

namespace Eltaria.Mobile.Core.ViewModels.Share.Twitter
{
    /// <summary>
    /// Screen state for customising one share; most bound properties live in the base class and are
    /// filled from Nav.
    /// </summary>
    public class CustomizeTwitterShareViewModel : CustomizeShareOldBaseViewModel<CustomizeTwitterShareViewModel.Navigation>
    {
        /// <summary>
        /// Backing field for CompanyPageId; the value "myAccount" stands for the user's own account
        /// rather than a company page.
        /// </summary>
        private string _companyPageId;
        
        /// <summary>
        /// Initialization work is synchronous and the returned task is already complete; Nav must
        /// already be set by PrepareImpl.
        /// </summary>
        public override Task Initialize()
        {
            return InitializeLogic();
        }

        /// <summary>
        /// Hides the bottom navigation bar each time this screen appears.
        /// </summary>
        public override void ViewAppeared()
        {
            this.IsBottomNavigationVisible(false);
        }

        #region Override Commands
        /// <summary>
        /// Each read of these command properties builds a new command instance, so bindings receive
        /// a fresh object every time.
        /// </summary>
        public MvxCommand<MentionBoxUser> SelectTwitterMentionCommand
        {
            get
            {
                return new MvxCommand<MentionBoxUser>(this.DoSelectTwitterMention);
            }
        }

        /// <summary>
        /// Opens the company page chooser; see DoShowCompanyPages for how the choice resets medias
        /// and schedule.
        /// </summary>
        public IMvxAsyncCommand ShowCompanyPagesCommand
        {
            get
            {
                return new MvxAsyncCommand(this.DoShowCompanyPages);
            }
        }
        /// <summary>
        /// Routes the base save command to this class's scheduling logic in DoSaveCommand.
        /// </summary>
        public override IMvxAsyncCommand SaveCommand
        {
            get
            {
                return new MvxAsyncCommand(this.DoSaveCommand);
            }
        }
        
        public override IMvxAsyncCommand PostCommand
        {
            get
            {
                return new MvxAsyncCommand(this.DoPostCommand);
            }
        }

        /// <summary>
        /// Re-evaluated on every read from the current company settings, so it is never cached.
        /// </summary>
        public bool ShouldShowCommentEdit
        {
            get
            {
                return this.DoShouldShowCommentEdit();
            }
        }

        /// <summary>
        /// Raises property change through SetProperty so bound views see account switches.
        /// </summary>
        public string CompanyPageId
        {
            get { return this._companyPageId; }
            set { this.SetProperty(ref this._companyPageId, value, nameof(CompanyPageId)); }
        }

        #endregion

        #region Nav and Medias properties

        /// <summary>
        /// Set once in PrepareImpl and read by InitializeLogic and every send path through
        /// Nav.ViewModelFromType.
        /// </summary>
        public Navigation Nav { get; set; }
        #endregion

        /// <summary>
        /// Must run before InitializeLogic, which reads Nav throughout; ViewModelFromType and
        /// ChannelId are copied out so the base class can use them directly.
        /// </summary>
        protected override void PrepareImpl(Navigation parameter)
        {
            this.Nav = parameter;
            this.ViewModelFromType = parameter.ViewModelFromType;
            this.ChannelId = parameter.ChannelId;
        }

        /// <summary>
        /// Overrides the base hook with no action; here the preview only comes from
        /// Nav.SerializedPostSharePreview in InitializeLogic.
        /// </summary>
        public override void UpdatePostPreview()
        {
        }

        /// <summary>
        /// Preview starts visible; InitializeLogic hides it when medias are selected or no
        /// serialized preview was passed.
        /// </summary>
        public CustomizeTwitterShareViewModel()
        {
            this.IsPostSharePreviewVisible = true;    
        }

        #region private methods

        /// <summary>
        /// Any exception, including a failed deserialization or a missing ShareDetails, stops
        /// initialization at that point and goes to ManageViewModelException, leaving later state
        /// unset.
        /// </summary>
        private Task InitializeLogic()
        {
            try
            {
                // The post and the share details both arrive as JSON strings in Nav and are turned
                // back into objects here.
                this.IsPostAsYourOwn = this.Nav.IsPostAsYourOwn;
                this.TargetNetwork = this.Nav.TargetNetwork;
                this.Post = JsonConvert.DeserializeObject<EltariaPostSdo>(this.Nav.SerializedPost);

                if (this.Nav.Medias != null)
                {
                    this.SelectedMedias = Nav.Medias;
                }
                this.SerializedPost = this.Nav.SerializedPost;
                this.ShareDetails = JsonConvert.DeserializeObject<MobileShareDetailSdo>(this.Nav.SerializedShareDetails);
                // The multi-media option is looked up by its ShareOptionType and only used when it
                // is really a ShareMultipleMediasShareOptionSdo.
                var shareMultipleMediasOption = this.ShareDetails.AvailableOptions?.FirstOrDefault(o => o.ShareOptionType == ShareOptionTypeSdo.ShareMultipleMedias);
                if (shareMultipleMediasOption is ShareMultipleMediasShareOptionSdo shareMultipleOption)
                {
                    this.MediaDisplayModes = shareMultipleOption.MediasDisplayModes;

                    // With no mode marked Selected, the send paths that include medias send the
                    // carousel mode (DisplayModeToSend).
                    this.SelectedDisplayMode = this.MediaDisplayModes.FirstOrDefault(m => m.Selected);
                    // The medias button is shown only for two or more shareable medias; with
                    // exactly one there is nothing to choose.
                    this.ShouldDisplayMediasButton = shareMultipleOption.ShareableMedias.Count > 1;
                }

                this.AvailableTags = this.ShareDetails?.CommentTags;

                // Removes past schedules from the ShareDetails list itself, so a schedule dated
                // before now is never shown or reused; with a null list the step is skipped.
                this.ShareDetails.Schedules
                    ?.RemoveAll(s => s.SchedulingDate < DateTime.UtcNow);
                // ScheduleInfos is a separate list copied after the purge, used later to find the
                // schedule for whichever account is picked.
                this.ScheduleInfos = this.ShareDetails.Schedules?.ToList();

                // With no page id passed in, the own account is assumed, e.g. a null
                // Nav.CompanyPageId gives "myAccount" and the schedule whose TargettedAccount is
                // "myAccount" is displayed.
                string companyPageId = this.Nav.CompanyPageId ?? "myAccount";
                CompanyPageId = companyPageId;
                this.DisplayedScheduleInfo = this.ScheduleInfos?.FirstOrDefault(s => s.TargettedAccount == companyPageId);
                // Schedules are kept in UTC and shown in local time; no matching schedule leaves
                // ScheduleDate null, which makes DoSaveCommand do nothing until a date is set.
                this.ScheduleDate = this.DisplayedScheduleInfo?.SchedulingDate.ToLocalTime();

                this.IsFirstStep = this.Nav.IsFirstStep;
                // An existing schedule for this account replaces any medias passed in Nav. If that
                // schedule has no MediasToShare, SelectedMedias becomes null and
                // ShouldSendMedias is not set.
                if (this.DisplayedScheduleInfo != null)
                {
                    var files = this.DisplayedScheduleInfo.NativeSharingInfos?.MediasToShare;
                    this.SelectedMedias = files?.ToUploadImageViewModels().ToList();
                    this.ShouldSendMedias = this.SelectedMedias != null;
                }

                // With no medias the link preview is shown if one was serialized; with medias the
                // preview is hidden and the medias are sent instead.
                if (this.SelectedMedias == null || !this.SelectedMedias.Any())
                {
                    // An empty or blank preview string hides the preview rather than trying to
                    // deserialize it.
                    if (this.Nav.SerializedPostSharePreview.IsNullOrWhiteSpace())
                    {
                        this.IsPostSharePreviewVisible = false;
                    }
                    else
                    {
                        this.PostSharePreview = JsonConvert.DeserializeObject<PostSharePreview>(this.Nav.SerializedPostSharePreview).ToPostSharePreviewViewModel();
                    }
                }
                else
                {
                    // Medias passed in Nav or restored from a schedule turn on media sending.
                    this.IsPostSharePreviewVisible = false;
                    this.ShouldSendMedias = true;
                }

                // Runs after DisplayedScheduleInfo is known, because InitCommentBox prefills the
                // comment from it.
                this.InitData();

                // A page id given by the caller supplies the identity directly and turns off the
                // multiple-pages flag; otherwise the own account is read from the user profile.
                if (this.Nav.CompanyPageId.IsNotNullOrWhiteSpace())
                {
                    this.UserPicture = this.Nav.UserPicture;
                    this.Username = this.Nav.Username;
                    this.CompanyPageId = this.Nav.CompanyPageId;
                    this.ShouldDisplayCompanyPagesSelector = true;
                    this.HasMultiplePages = false;
                }
                else
                {
                    // May set CompanyPageId again from the profile's own-account page, overriding
                    // the "myAccount" default chosen above.
                    this.InitializeSocialNetworkInfos();
                }
            }
            catch (Exception exception)
            {
                // Errors are reported through the base view model handler and the task still
                // completes normally.
                this.ManageViewModelException(exception);
            }


            return Task.CompletedTask;
        }

        /// <summary>
        /// Saves a scheduled share. An invalid date shows a warning toast and stops; with no
        /// ScheduleDate nothing is sent. When medias are sent, the multi-media option must exist;
        /// otherwise the plain path with IMAGE mode is used.
        /// </summary>
        public override async Task DoSaveCommand()
        {
            if (this.ScheduleDateIsNotValid())
            {
                string message = Eltaria.Mobile.EmbeddedResources.Share.CoreScheduledShareWrongDate;
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, message);
                return;
            }

            // The placeholder text is never sent as a real comment; it is swapped for an empty
            // string first.
            if (this.Comment == this.CommentPlaceholder)
            {
                this.Comment = string.Empty;
            }

            if (this.ScheduleDate != null)
            {
                ScheduleInfoSdo share;
                // If ShouldSendMedias is set but no multi-media option exists, control falls
                // through to the plain schedule message below.
                if (ShouldSendMedias)
                {
                    var shareMultipleMediasOption = this.ShareDetails.AvailableOptions?.FirstOrDefault(o => o.ShareOptionType == ShareOptionTypeSdo.ShareMultipleMedias);
                    if (shareMultipleMediasOption is ShareMultipleMediasShareOptionSdo shareMultipleMedia)
                    {
                        // Keeps shareable medias whose Short matches a selected ShortId, in the
                        // option's own order; e.g. shareable A, B, C with B and C selected gives
                        // [B, C].
                        var medias = shareMultipleMedia.ShareableMedias.FindAll(o => this.SelectedMedias.Any(s => s.ShortId == o.Short));

                        foreach (var media in medias)
                        {
                            // Copies the user's ordering onto the option objects, e.g. selecting C
                            // first gives C Order 1 and B Order 2; these objects inside
                            // ShareDetails are changed in place.
                            var source = this.SelectedMedias.FirstOrDefault(s => s.ShortId == media.Short);
                            if (source != null)
                            {
                                media.Order = source.Order;
                            }

                            // Every matched media is flagged Selected, so the message carries
                            // exactly the user's picks.
                            media.Selected = true;
                        }

                        // Reuses the displayed schedule's id so saving edits that schedule; with
                        // none shown a new Guid creates a new one. The date is stored back in UTC.
                        share = new ScheduleInfoSdo
                        {
                            Id = this.DisplayedScheduleInfo?.ScheduledId ?? Guid.NewGuid(),
                            ScheduleDate = this.ScheduleDate.Value.ToUniversalTime(),
                            Comment = this.Comment,
                            IsPostAsYourOwn = this.IsPostAsYourOwn,
                            PostSocContentId = null,
                            CreatedContentEditedLink = this.PostLink,
                            IsEndorsementEnabled = this.IsCompanyTaglineChecked,
                            ScheduledOn = this.TargetNetwork
                        };

                        // Schedule mode message carrying the selected medias and the display mode
                        // from DisplayModeToSend.
                        var message = new ShareMessage(
                            this,
                            Post,
                            TargetNetwork,
                            Comment,
                            PostShareModePCL.AutoShareSchedule,
                            IsCompanyTaglineChecked,
                            IsPostAsYourOwn,
                            null,
                            this.PostLink,
                            null,
                            share,
                            ChannelId,
                            CompanyPageId,
                            medias,
                            DisplayModeToSend,
                            null,
                            null,
                            null,
                            null,
                            null,
                            null,
                            null,
                            ShareAISessionId);

                        // Returns right after, so the plain schedule message below is not also
                        // sent.
                        await SubmitMessage(message, Nav.ViewModelFromType);

                        return;
                    }
                }

                // Same schedule record as the media path; the message below differs only in
                // sending no medias and IMAGE display mode.
                share = new ScheduleInfoSdo
                {
                    Id = this.DisplayedScheduleInfo?.ScheduledId ?? Guid.NewGuid(),
                    ScheduleDate = this.ScheduleDate.Value.ToUniversalTime(),
                    Comment = this.Comment,
                    IsPostAsYourOwn = this.IsPostAsYourOwn,
                    PostSocContentId = null,
                    CreatedContentEditedLink = this.PostLink,
                    IsEndorsementEnabled = this.IsCompanyTaglineChecked,
                    ScheduledOn = this.TargetNetwork
                };

                var msg = new ShareMessage(
                    this,
                    Post,
                    TargetNetwork,
                    Comment,
                    PostShareModePCL.AutoShareSchedule,
                    IsCompanyTaglineChecked,
                    IsPostAsYourOwn,
                    null,
                    this.PostLink,
                    null,
                    share,
                    ChannelId,
                    CompanyPageId,
                    null,
                    MediasDisplayModeSdo.IMAGE,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    ShareAISessionId);

                await SubmitMessage(msg, Nav.ViewModelFromType);
            }
        }

        /// <summary>
        /// Posts immediately in Auto mode. The media path sends an empty link and the Yammer group
        /// id, while the plain path sends PostLink and no group.
        /// </summary>
        public override async Task DoPostCommand()
        {
            if (this.Comment == this.CommentPlaceholder)
            {
                this.Comment = string.Empty;
            }

            // With media sending on but no multi-media option, the plain message below is used
            // instead.
            if (this.ShouldSendMedias)
            {
                var shareMultipleMediasOption = this.ShareDetails.AvailableOptions?.FirstOrDefault(o => o.ShareOptionType == ShareOptionTypeSdo.ShareMultipleMedias);
                if (shareMultipleMediasOption is ShareMultipleMediasShareOptionSdo shareMultipleMedia)
                {
                    // Same selection, ordering and Selected flagging as in DoSaveCommand; see the
                    // example there.
                    var medias = shareMultipleMedia.ShareableMedias.FindAll(o => this.SelectedMedias.Any(s => s.ShortId == o.Short));

                    foreach (var media in medias)
                    {
                        var source = this.SelectedMedias.FirstOrDefault(s => s.ShortId == media.Short);
                        if (source != null)
                        {
                            media.Order = source.Order;
                        }

                        media.Selected = true;
                    }

                    // The post-as-your-own flag here comes from the screen, unlike the plain path
                    // below, which prefers the displayed schedule's value.
                    var post = new ShareMessage(
                        this,
                        Post,
                        TargetNetwork,
                        Comment,
                        PostShareModePCL.Auto,
                        IsCompanyTaglineChecked,
                        IsPostAsYourOwn,
                        null,
                        string.Empty,
                        SelectedYammerGroup?.Id,
                        null,
                        ChannelId,
                        CompanyPageId,
                        medias,
                        DisplayModeToSend,
                        null,
                        null,
                        null,
                        null,
                        null,
                        null,
                        null,
                        ShareAISessionId);

                    await SubmitMessage(post, Nav.ViewModelFromType);

                    return;
                }

            }

            // When a schedule is displayed its IsPostAsYourOwn wins over the screen's flag, e.g. a
            // schedule saved as own content is posted as own content.
            var shareMessage = new ShareMessage(
                this,
                Post,
                TargetNetwork,
                Comment,
                PostShareModePCL.Auto,
                IsCompanyTaglineChecked,
                DisplayedScheduleInfo != null ? DisplayedScheduleInfo.IsPostAsYourOwn : IsPostAsYourOwn,
                null,
                PostLink,
                null,
                null,
                ChannelId,
                CompanyPageId,
                null,
                MediasDisplayModeSdo.IMAGE,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                ShareAISessionId);

            await SubmitMessage(shareMessage, Nav.ViewModelFromType);
        }

        /// <summary>
        /// Adds the share to the queue in AutoOptions mode; otherwise it builds the same messages
        /// as DoPostCommand plus the device's local time zone name.
        /// </summary>
        public override async Task DoAddToQueueCommand()
        {
            if (this.Comment == this.CommentPlaceholder)
            {
                this.Comment = string.Empty;
            }

            if (this.ShouldSendMedias)
            {
                var shareMultipleMediasOption = this.ShareDetails.AvailableOptions?.FirstOrDefault(o => o.ShareOptionType == ShareOptionTypeSdo.ShareMultipleMedias);
                if (shareMultipleMediasOption is ShareMultipleMediasShareOptionSdo shareMultipleMedia)
                {
                    var medias = shareMultipleMedia.ShareableMedias.FindAll(o => this.SelectedMedias.Any(s => s.ShortId == o.Short));

                    foreach (var media in medias)
                    {
                        var source = this.SelectedMedias.FirstOrDefault(s => s.ShortId == media.Short);
                        if (source != null)
                        {
                            media.Order = source.Order;
                        }

                        media.Selected = true;
                    }

                    // Differs from the immediate post only in AutoOptions mode and in passing
                    // TimeZoneInfo.Local.DisplayName.
                    var post = new ShareMessage(
                        this,
                        Post,
                        TargetNetwork,
                        Comment,
                        PostShareModePCL.AutoOptions,
                        IsCompanyTaglineChecked,
                        IsPostAsYourOwn,
                        null,
                        string.Empty,
                        this.SelectedYammerGroup?.Id,
                        null,
                        ChannelId,
                        CompanyPageId,
                        medias,
                        DisplayModeToSend,
                        null,
                        null,
                        null,
                        null,
                        null,
                        null,
                            TimeZoneInfo.Local.DisplayName,
                        ShareAISessionId);

                    await SubmitMessage(post, Nav.ViewModelFromType);

                    return;
                }

            }

            // Plain queue message; post-as-your-own follows the displayed schedule when there is
            // one, as in DoPostCommand.
            var plainMessage = new ShareMessage(
                this,
                Post,
                TargetNetwork,
                Comment,
                PostShareModePCL.AutoOptions,
                IsCompanyTaglineChecked,
                DisplayedScheduleInfo != null
                    ? DisplayedScheduleInfo.IsPostAsYourOwn
                    : IsPostAsYourOwn,
                null,
                PostLink,
                null,
                null,
                ChannelId,
                CompanyPageId,
                null,
                MediasDisplayModeSdo.IMAGE,
                null,
                null,
                null,
                null,
                null,
                null,
                    TimeZoneInfo.Local.DisplayName,
                ShareAISessionId);

            await SubmitMessage(plainMessage, Nav.ViewModelFromType);
        }


        /// <summary>
        /// Shows the page selector only when company page sharing is on and the profile lists pages
        /// for the target network.
        /// </summary>
        private void InitializeSocialNetworkInfos()
        {
            this.ShouldDisplayCompanyPagesSelector = true;

            // If either check fails the selector is hidden and UserPicture, Username and
            // CompanyPageId keep their earlier values.
            if (EltariaApp.Instance.CurrentCompanyParameters.IsCompanyPageShareEnabled)
            {
                // Pages are keyed by the lower-case network name, e.g. the entry for
                // TargetNetwork.ToLowerString().
                if (EltariaApp.Instance.CurrentUserProfile.CompanyPages.TryGetValue(this.TargetNetwork.ToLowerString(), out var companyPages))
                {
                    // SingleOrDefault throws if two pages report IsMyAccount; the exception
                    // reaches InitializeLogic's catch.
                    var myAccountCompanyPage = companyPages.SingleOrDefault(p => p.IsMyAccount());

                    if (myAccountCompanyPage != null)
                    {
                        this.UserPicture = myAccountCompanyPage.AccountPictureUrl;
                        this.Username = myAccountCompanyPage.Text;
                        this.CompanyPageId = myAccountCompanyPage.Id;
                    }

                    // Only ever turns the flag on; with a single page HasMultiplePages keeps
                    // whatever value it had.
                    if (companyPages.Count >= 2)
                    {
                        this.HasMultiplePages = true;
                    }
                }
                else
                {
                    this.ShouldDisplayCompanyPagesSelector = false;
                }
            }
            else
            {
                this.ShouldDisplayCompanyPagesSelector = false;
            }
        }

        /// <summary>
        /// Fills labels and settings in an order the helpers depend on: EndorsementSettings must be
        /// set before InitCompanyTagline reads it.
        /// </summary>
        private void InitData()
        {
            // The label depends on both the target network and the post's own network, and on
            // whether it is posted as own content.
            this.CustomizeLabel = ShareSocialNetworkInformationService.Instance.GetCustomizeYourContentLabel(this.TargetNetwork, this.Post.SocialNetwork(), this.IsPostAsYourOwn);
            this.ScheduleButtonLabel = Eltaria.Mobile.EmbeddedResources.Share.CreatedContentScheduleButtonLabel;
            this.PostButtonLabel = Eltaria.Mobile.EmbeddedResources.Share.CreatedContentPostButtonLabel;
            this.ShareScheduledOnLabel = Eltaria.Mobile.EmbeddedResources.Share.ShareScheduledOnLabel;
            this.ShareNetworkTitleLabel = Eltaria.Mobile.EmbeddedResources.Share.ShareToNetworkLabel;
            // Chooses the endorsement setting for TargetNetwork from the current company's
            // settings.
            this.EndorsementSettings = SocialShareFactoryService.Instance.GetEndorsementSetting(this.TargetNetwork, EltariaApp.Instance.CurrentCompany.EndorsementSettings);
            this.TwitterRemainingCharsShouldBeVisible = true;
            this.InitCommentBox();
            this.InitPostLink();
            this.InitCompanyTagline();
        }

        /// <summary>
        /// Called again after each company page switch, so the comment always follows the currently
        /// displayed schedule.
        /// </summary>
        private void InitCommentBox()
        {
            this.CommentPlaceholder = Eltaria.Mobile.EmbeddedResources.Share.SocialShareCommentPlaceholder;
            // Prefill comes from the displayed schedule or the share details' PrefillTxt, so
            // DisplayedScheduleInfo must be current before this runs.
            this.Comment = this.DisplayedScheduleInfo.GetScheduledCommentOrDefault(this.ShareDetails.PrefillTxt);
        }

        /// <summary>
        /// PostLinkLabel depends on the company setting ShowPostLinkOptionOnShare, looked up by
        /// name; it may be absent.
        /// </summary>
        private void InitPostLink()
        {
            var showPostLinkOption = EltariaApp.Instance.CurrentCompany.CompanySettings.FirstOrDefault(cs => cs.Name == FrontCompanySettingName.ShowPostLinkOptionOnShare);
            this.PostLinkLabel = this.Post.GetPostLinkShareLabel(this.TargetNetwork, showPostLinkOption);
            this.PostLink = this.Post.Url();
        }

        /// <summary>
        /// Visibility, label, required flag and checked state all come from
        /// EndorsementSettings.Type: Disable hides it, Mandatory marks it required, any other type
        /// shows the optional label.
        /// </summary>
        private void InitCompanyTagline()
        {
            this.CompanyTagline = this.EndorsementSettings.EndorsementTag.ValueOrEmpty();

            if (this.EndorsementSettings.Type != EndorsementTypeSdo.Disable)
            {
                this.IsCompanyTaglineVisible = true;
                this.CompanyTaglineLabel = this.EndorsementSettings.Type == EndorsementTypeSdo.Mandatory 
                    ? Eltaria.Mobile.EmbeddedResources.Share.CompanyTaglineRequiredLabel 
                    : Eltaria.Mobile.EmbeddedResources.Share.CompanyTaglineLabel;
            }
            else
            {
                this.IsCompanyTaglineVisible = false;
            }

            this.IsCompanyTaglineRequired = this.EndorsementSettings.Type == EndorsementTypeSdo.Mandatory;
            // The initial checked state comes from the post for this network and the endorsement
            // settings, not from the displayed schedule.
            this.IsCompanyTaglineChecked = this.Post.GetScheduledEndorsementValueOrDefault(this.EndorsementSettings, this.TargetNetwork);
        }
        /// <summary>
        /// Confirms a scheduled share. Unlike DoSaveCommand, the record is marked PLANNED and
        /// carries no PostSocContentId or edited link. The placeholder is cleared only when a date
        /// exists.
        /// </summary>
        protected override async Task ConfirmSchedule()
        {
            if (this.ScheduleDateIsNotValid())
            {
                string message = Eltaria.Mobile.EmbeddedResources.Share.CoreScheduledShareWrongDate;
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, message);
                return;
            }
            if (this.ScheduleDate != null)
            {
                if (this.Comment == this.CommentPlaceholder)
                {
                    this.Comment = string.Empty;
                }

                // Keeps the displayed schedule's id when present so confirming updates it; the
                // local date is stored in UTC.
                var share = new ScheduleInfoSdo
                {
                    Id = this.DisplayedScheduleInfo?.ScheduledId ?? Guid.NewGuid(),
                    ScheduleDate = this.ScheduleDate.Value.ToUniversalTime(),
                    State = ScheduledStateSdo.PLANNED,
                    Comment = this.Comment,
                    IsPostAsYourOwn = this.IsPostAsYourOwn,
                    IsEndorsementEnabled = this.IsCompanyTaglineChecked,
                    ScheduledOn = this.TargetNetwork
                };

                // Same media selection as DoSaveCommand; without the multi-media option the plain
                // message with IMAGE mode is sent.
                if (this.ShouldSendMedias)
                {
                    var shareMultipleMediasOption = this.ShareDetails.AvailableOptions?.FirstOrDefault(o => o.ShareOptionType == ShareOptionTypeSdo.ShareMultipleMedias);
                    if (shareMultipleMediasOption is ShareMultipleMediasShareOptionSdo shareMultipleMedia)
                    {
                        var medias = shareMultipleMedia.ShareableMedias.FindAll(o => this.SelectedMedias.Any(s => s.ShortId == o.Short));

                        foreach (var media in medias)
                        {
                            var source = this.SelectedMedias.FirstOrDefault(s => s.ShortId == media.Short);
                            if (source != null)
                            {
                                media.Order = source.Order;
                            }

                            media.Selected = true;
                        }

                        var message = new ShareMessage(
                            this,
                            Post,
                            TargetNetwork,
                            Comment,
                            PostShareModePCL.AutoShareSchedule,
                            IsCompanyTaglineChecked,
                            IsPostAsYourOwn,
                            null,
                            this.PostLink,
                            null,
                            share,
                            ChannelId,
                            CompanyPageId,
                            medias,
                            DisplayModeToSend,
                            null,
                            null,
                            null,
                            null,
                            null,
                            null,
                            null,
                            ShareAISessionId);

                        await SubmitMessage(message, Nav.ViewModelFromType);

                        return;
                    }
                }

                // Plain scheduled message with no medias; it is used when media sending is off or
                // no multi-media option exists.
                var msg = new ShareMessage(
                    this,
                    Post,
                    TargetNetwork,
                    Comment,
                    PostShareModePCL.AutoShareSchedule,
                    IsCompanyTaglineChecked,
                    IsPostAsYourOwn,
                    null,
                    this.PostLink,
                    null,
                    share,
                    ChannelId,
                    CompanyPageId,
                    null,
                    MediasDisplayModeSdo.IMAGE,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    ShareAISessionId);

                await SubmitMessage(msg, Nav.ViewModelFromType);
            }
        }

        /// <summary>
        /// Returns true only when the setting exists and its value parses to a non-zero integer,
        /// e.g. "1" gives true and "0" gives false.
        /// </summary>
        private bool DoShouldShowCommentEdit()
        {
            try
            {
                // A missing value falls back to "0"; a non-numeric value makes int.Parse throw,
                // which the catch turns into false.
                return EltariaApp.Instance.CurrentCompany.CompanySettings.FirstOrDefault(s => s.Name == FrontCompanySettingName.FacebookAutomatizationShowTextModification) != null &&
                       Convert.ToBoolean(int.Parse(EltariaApp.Instance.CurrentCompany.CompanySettings.FirstOrDefault(s => s.Name == FrontCompanySettingName.FacebookAutomatizationShowTextModification)?.Value ?? "0"));
            }
            catch (Exception exception)
            {
                this.ManageViewModelException(exception);
                return false;
            }
        }

        /// <summary>
        /// Lets the user pick another account or page and rebuilds media, schedule, comment and
        /// tagline state for it. A null result from the chooser leaves everything unchanged.
        /// </summary>
        private async Task DoShowCompanyPages()
        {
            try
            {
                // Awaits the chooser screen's result, filtered to the current TargetNetwork.
                var companyPage = await NavigationService.Instance.Navigate<CompanyPagesChooserViewModel, CompanyPagesChooserViewModel.Navigation, CompanyPageViewModel>(new CompanyPagesChooserViewModel.Navigation(this.TargetNetwork, false));

                if (companyPage != null)
                {
                    // Stays true unless the media logic below restores the previous medias, in
                    // which case the account switch itself is abandoned.
                    var shouldUpdateCompanyPage = true;
                    // Media sending is reset up front; only the branches below that find medias
                    // turn it back on.
                    this.ShouldSendMedias = false;
                    this.ShouldShowFacebookDefault = false;
                    // A page without an id maps to the "myAccount" marker, matching how schedules
                    // target the own account.
                    string companyPageId = companyPage.CompanyPage.Id ?? "myAccount";
                    // The schedule lookup here matches the chooser's raw Id, not the defaulted
                    // companyPageId used further down.
                    var scheduledInfo = this.ScheduleInfos.FirstOrDefault(s => s.TargettedAccount == companyPage.CompanyPage.Id);

                    // Previous medias are kept aside so they can be restored if the user ends up
                    // choosing none.
                    var medias = this.SelectedMedias;
                    this.SelectedMedias = null;
                    // The option is found by exact runtime type rather than by ShareOptionType as
                    // elsewhere.
                    var shareMultipleMediasOption = this.ShareDetails.AvailableOptions?.FirstOrDefault(o => o.GetType() == typeof(ShareMultipleMediasShareOptionSdo));
                    //Si le format est au moins facultatif on devrait reprendre le média sélectionné
                    if (shareMultipleMediasOption is ShareMultipleMediasShareOptionSdo &&
                        (scheduledInfo?.NativeSharingInfos?.MediasToShare == null ||
                        !scheduledInfo.NativeSharingInfos.MediasToShare.Any()))
                    {
                        // SelectedMedias was just cleared, so in this branch the media picker
                        // always opens.
                        if (this.SelectedMedias == null || !this.SelectedMedias.Any())
                        {
                            await this.SelectMediasCommand.ExecuteAsync();
                        }

                        // No medias were picked: restore the old medias and keep the old account,
                        // unless there is a preview and the current account is "myAccount".
                        if (this.SelectedMedias == null || !this.SelectedMedias.Any())
                        {
                            if (this.PostSharePreview == null)
                            {
                                this.SelectedMedias = medias;
                                shouldUpdateCompanyPage = false;
                                this.IsPostSharePreviewVisible = false;
                            }
                            else
                            {
                                // CompanyPageId still holds the account shown before the switch,
                                // because it is only updated further down.
                                if (this.CompanyPageId != "myAccount")
                                {
                                    this.IsPostSharePreviewVisible = false;
                                    this.SelectedMedias = medias;
                                    shouldUpdateCompanyPage = false;
                                }
                                else
                                {
                                    // Falls back to the link preview and runs the reset command
                                    // with true for the new selection.
                                    this.IsPostSharePreviewVisible = true;
                                    this.CompanyPageSelectionChangeResetCommand.Execute(true);
                                }
                            }
                        }
                        else
                        {
                            // Medias picked in the picker are sent and replace the preview.
                            this.ShouldSendMedias = true;
                            this.IsPostSharePreviewVisible = false;
                        }
                    }
                    else if (scheduledInfo?.NativeSharingInfos?.MediasToShare?.Any() == true)
                    {
                        // The chosen page's saved schedule already has medias, so those are loaded
                        // instead of opening the picker.
                        this.SelectedMedias = scheduledInfo.NativeSharingInfos.MediasToShare.ToUploadImageViewModels().ToList();
                        this.ShouldSendMedias = true;
                        this.IsPostSharePreviewVisible = false;
                    }

                    // Switches the displayed identity and loads that account's schedule; a page
                    // with no schedule clears ScheduleDate.
                    if (shouldUpdateCompanyPage && companyPage.CompanyPage != null)
                    {
                        this.UserPicture = companyPage.CompanyPage.AccountPictureUrl;
                        this.Username = companyPage.CompanyPage.Text;
                        this.CompanyPageId = companyPageId;

                        this.DisplayedScheduleInfo = this.ScheduleInfos.FirstOrDefault(s => s.TargettedAccount == companyPageId);
                        this.ScheduleDate = this.DisplayedScheduleInfo?.SchedulingDate.ToLocalTime();
                    }
                    // Runs even when the switch was abandoned, re-deriving the comment from
                    // whichever schedule is still displayed.
                    this.InitCommentBox();
                    // A displayed schedule's saved endorsement choice wins; otherwise the default
                    // for this post and network is used.
                    if (this.DisplayedScheduleInfo != null)
                    {
                        this.IsCompanyTaglineChecked = this.DisplayedScheduleInfo.IsEndorsementEnable;
                    }
                    else
                    {
                        this.IsCompanyTaglineChecked = this.Post.GetScheduledEndorsementValueOrDefault(this.EndorsementSettings, this.TargetNetwork);
                    }

                    // ShouldShowFacebookDefault was set to false above, so the tagline becomes
                    // visible whenever endorsement is not disabled.
                    if (this.EndorsementSettings.Type != EndorsementTypeSdo.Disable)
                    {
                        this.IsCompanyTaglineVisible = !this.ShouldShowFacebookDefault;
                    }
                }
            }
            catch (Exception exception)
            {
                this.ManageViewModelException(exception);
            }
        }

        /// <summary>
        /// Passes the chosen mention to the shared MentionBox handler along with this view model.
        /// </summary>
        private void DoSelectTwitterMention(MentionBoxUser mention)
        {
            MentionBox.Instance.OnUserSelected(this, mention);
        }
        #endregion

        /// <summary>
        /// Navigation parameter for this screen; post, share details and preview travel as JSON
        /// strings and are deserialized in InitializeLogic.
        /// </summary>
        public class Navigation
        {
            /// <summary>
            /// Leaves every property at its default for object-initializer use.
            /// </summary>
            public Navigation() { }

            /// <summary>
            /// The optional page id, picture and name let a caller preset the account; medias, when
            /// given, are selected unless a schedule for that account overrides them.
            /// </summary>
            public Navigation(
                string serializedPost,
                string serializedShareDetails,
                string serializedPostSharePreview,
                SocialNetworkNameSdo targetNetwork,
                bool isPostAsYourOwn,
                bool isFirstStep,
                Type viewModelFromType,
                Guid? channelId,
                string companyPageId = null,
                string userPicture = null,
                string username = null,
                List<UploadImageViewModel> medias = null)
            {
                this.SerializedPost = serializedPost;
                this.SerializedShareDetails = serializedShareDetails;
                this.SerializedPostSharePreview = serializedPostSharePreview;
                this.TargetNetwork = targetNetwork;
                this.IsPostAsYourOwn = isPostAsYourOwn;
                this.IsFirstStep = isFirstStep;
                this.ViewModelFromType = viewModelFromType;
                this.CompanyPageId = companyPageId;
                this.UserPicture = userPicture;
                this.Username = username;
                this.Medias = medias;
                this.ChannelId = channelId;
            }
            /// <summary>
            /// Copied to the view model in PrepareImpl and passed on in every ShareMessage.
            /// </summary>
            public Guid? ChannelId { get; set; }

            public SocialNetworkNameSdo TargetNetwork { get; set; }

            public string SerializedPost { get; set; }
            /// <summary>
            /// Initial medias; null or empty lets the link preview be used instead.
            /// </summary>
            public List<UploadImageViewModel> Medias { get; set; }
            public string SerializedShareDetails { get; set; }
            public string SerializedPostSharePreview { get; set; }
            public bool IsPostAsYourOwn { get; set; }
            public bool IsFirstStep { get; set; }
            public Type ViewModelFromType { get; set; }
            /// <summary>
            /// Null or blank makes InitializeLogic read the own account from the user profile.
            /// </summary>
            public string CompanyPageId { get; set; }
            public string UserPicture { get; set; }
            public string Username { get; set; }
        }
    }
}
