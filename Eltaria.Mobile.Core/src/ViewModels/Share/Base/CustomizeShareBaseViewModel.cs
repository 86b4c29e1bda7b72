/*
 * Holds and drives the customize step of sharing one post to one target network: the comment and
 * its remaining-character counts, the chosen account or company page, the picked medias and their
 * display mode, the schedule date and the Yammer group. Commands open pickers through the
 * navigation service or the share navigation client, then write the results back into the bound
 * properties. NextCommand runs content moderation, then either shares a Facebook link, posts at
 * once, or opens a next-steps sheet. Subclasses supply posting, saving, queueing, schedule
 * confirmation and the preview. SelectedMedias and ShouldSendMedias are kept in step, and every
 * Comment or tagline change recomputes the counters.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Social.Yammer;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Cognitive;
using Eltaria.DataObject.Company.Enumerations;
using Eltaria.DataObject.CompanyPage;
using Eltaria.DataObject.Extensions;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.PostSoc;
using Eltaria.DataObject.Post.Share;
using Eltaria.DataObject.Post.Share.ShareOption;
using Eltaria.DataObject.SocialActions;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.SocialActions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Constants;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.MessageBus.Messages.SocialActions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.SocialActions;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Core.Services.Medias;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.SocialNetworks;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.CompanyPage;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.Share.GeneralCase;
using Eltaria.Mobile.Core.ViewModels.Share.ShareAI;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Eltaria.Mobile.Core.ViewModels.Upload;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ShareAIResource = Eltaria.Mobile.EmbeddedResources.Share;
using ShareResource = Eltaria.Mobile.EmbeddedResources.Share;

namespace Eltaria.Mobile.Core.ViewModels.Share.Base
{
    /// <summary>
    /// Abstract base for the network-specific customize screens. It implements the date, time and
    /// Yammer-group picker interfaces, so those pickers can hand values back through SetDate,
    /// SetTime and SetGroup.
    /// </summary>
    public abstract class CustomizeShareBaseViewModel : BaseViewModel, ICustomizeShareViewModel, IDatePickerViewModel, ITimePickerViewModel, IYammerGroupPickerViewModel, ICancelImagePickingViewModel
    {
        #region Properties

        /// <summary>
        /// Set by the subclass or caller. It changes the Twitter comment-length rule and is passed
        /// to the Facebook link share and to the next-steps sheets.
        /// </summary>
        public bool IsPostAsYourOwn;
        public string GeneratedAILabel = ShareAIResource.TxtAIContentLabel;

        protected string SerializedPost;
        /// <summary>
        /// Screen type that GoBackTo returns to after a share, an unshare or a non-Facebook page
        /// reset.
        /// </summary>
        protected Type ViewModelFromType;
        /// <summary>
        /// Passed unchanged into the Facebook link share and into the unshare message.
        /// </summary>
        protected Guid? ChannelId;

        MobileShareDetailSdo _shareDetails;
        public MobileShareDetailSdo ShareDetails
        {
            get => _shareDetails;
            set => SetProperty(ref _shareDetails, value);
        }

        /// <summary>
        /// Each entry has a Selected flag and MinMedias/MaxMedias limits. DoSelectDisplayMode
        /// indexes this list by position, and the toggle swaps between its entries.
        /// </summary>
        List<MediasDisplayModeEntrySdo> _mediaDisplayModes;
        public List<MediasDisplayModeEntrySdo> MediaDisplayModes
        {
            get => _mediaDisplayModes;
            set => SetProperty(ref _mediaDisplayModes, value);
        }

        MediasDisplayModeEntrySdo _selectedDisplayMode;
        public MediasDisplayModeEntrySdo SelectedDisplayMode
        {
            get => _selectedDisplayMode;
            set => SetProperty(ref _selectedDisplayMode, value);
        }

        /// <summary>
        /// The mode the media paths send: the selected one, else the carousel, a share message's
        /// default, when no mode is flagged Selected.
        /// </summary>
        protected MediasDisplayModeSdo DisplayModeToSend => SelectedDisplayMode?.DisplayMode ?? MediasDisplayModeSdo.CAROUSEL;

        string _userPicture;
        public string UserPicture
        {
            get => _userPicture;
            set => SetProperty(ref _userPicture, value);
        }

        string _username;
        public string Username
        {
            get => _username;
            set => SetProperty(ref _username, value);
        }

        bool _hasMultiplePages;
        public bool HasMultiplePages
        {
            get => _hasMultiplePages;
            set => SetProperty(ref _hasMultiplePages, value);
        }

        bool _shouldDisplayCompanyPagesSelector;
        public bool ShouldDisplayCompanyPagesSelector
        {
            get => _shouldDisplayCompanyPagesSelector;
            set => SetProperty(ref _shouldDisplayCompanyPagesSelector, value);
        }

        /// <summary>
        /// True only once media have actually been picked or loaded from a schedule. Both the
        /// picker and a page change reset it to false first, so a cancelled pick leaves it false.
        /// </summary>
        public bool ShouldSendMedias;

        bool _canSaveScheduleModifications;
        public bool CanSaveScheduleModifications
        {
            get => _canSaveScheduleModifications;
            set => SetProperty(ref _canSaveScheduleModifications, value);
        }

        bool _shouldShowFacebookDefault;
        public bool ShouldShowFacebookDefault
        {
            get => _shouldShowFacebookDefault;
            // Raising the three dependents is required because they are computed from this flag,
            // and the view would keep stale values otherwise.
            protected set
            {
                SetProperty(ref _shouldShowFacebookDefault, value);
                RaisePropertyChanged(() => ShouldShowCommentEdit);
                RaisePropertyChanged(() => ShouldShowAIButton);
                RaisePropertyChanged(() => ShouldShowAvailableTags);
            }
        }

        /// <summary>
        /// Needs both the default-Facebook mode to be off and the company setting to be present
        /// with a nonzero integer value: "1" gives true, "0" or a missing setting gives false. The
        /// value must parse as an integer.
        /// </summary>
        public bool ShouldShowCommentEdit => !ShouldShowFacebookDefault
            && EltariaApp.Instance.CurrentCompany.CompanySettings.FirstOrDefault(s => s.Name == FrontCompanySettingName.IsFacebookShareMode2018) != null
            && Convert.ToBoolean(int.Parse(EltariaApp.Instance.CurrentCompany.CompanySettings.FirstOrDefault(s => s.Name == FrontCompanySettingName.IsFacebookShareMode2018)?.Value ?? "0"));

        List<YammerGroup> _yammerGroups;
        public List<YammerGroup> YammerGroups
        {
            get => _yammerGroups;
            set
            {
                SetProperty(ref _yammerGroups, value);
                RaisePropertyChanged(() => IsShareYammerPossible);
                RaisePropertyChanged(() => HasOnlyOneYammerGroup);
            }
        }

        /// <summary>
        /// May be null after a page change or reset. DoSelectMediasCommand treats null as "seed
        /// from the option's preselected medias".
        /// </summary>
        List<UploadImageViewModel> _selectedMedias;
        public List<UploadImageViewModel> SelectedMedias
        {
            get => _selectedMedias;
            set => SetProperty(ref _selectedMedias, value);
        }

        bool _shouldDisplayMediasButton;
        public bool ShouldDisplayMediasButton
        {
            get => _shouldDisplayMediasButton;
            set => SetProperty(ref _shouldDisplayMediasButton, value);
        }

        /// <summary>
        /// Recomputed on each read. Networks other than Twitter, LinkedIn and Yammer are always
        /// enabled; the other three must each pass their own check below.
        /// </summary>
        public bool IsNextButtonEnabled =>
            IsNotTwitterLinkedInOrYammer() ||
                IsTwitterAndRemainingCharsValid() ||
                IsLinkedInAndRemainingCharsValid() ||
                IsYammerAndGroupsValid();

        YammerGroup _selectedYammerGroup;
        public YammerGroup SelectedYammerGroup
        {
            get => _selectedYammerGroup;
            set
            {
                SetProperty(ref _selectedYammerGroup, value);
                RaisePropertyChanged(() => IsAlreadySharedOnLabelVisible);
            }
        }

        /// <summary>
        /// Only Yammer can make sharing impossible, and only when no group list has been loaded or
        /// the list is empty.
        /// </summary>
        public bool IsShareYammerPossible => TargetNetwork != SocialNetworkNameSdo.yammer || YammerGroups?.Any() == true;
        /// <summary>
        /// Requires the user's AI permission, the company's content-generation flag (a null flag
        /// counts as off) and a visible comment editor.
        /// </summary>
        public bool ShouldShowAIButton => EltariaApp.Instance.CurrentUserProfile.HasPermissionToUseAIForSharing && EltariaApp.Instance.CurrentCompanyParameters.IsGenerateContentWithOpenAIEnabled == true && ShouldShowCommentEdit;

        string _shareNetworkTitleLabel;
        public string ShareNetworkTitleLabel
        {
            get => _shareNetworkTitleLabel;
            set => SetProperty(ref _shareNetworkTitleLabel, value);
        }

        string _shareScheduledOnLabel;
        public string ShareScheduledOnLabel
        {
            get => _shareScheduledOnLabel;
            set => SetProperty(ref _shareScheduledOnLabel, value);
        }

        /// <summary>
        /// Null means the share isn't scheduled. ScheduleDateIsNotValid clears it when it falls
        /// outside the allowed window.
        /// </summary>
        DateTime? _scheduleDate;
        public DateTime? ScheduleDate
        {
            get => _scheduleDate;
            set
            {
                SetProperty(ref _scheduleDate, value);
                RaisePropertyChanged(() => IsScheduleDateVisible);
            }
        }

        /// <summary>
        /// Holds only the calendar day picked in SetDate; SetTime adds the time to it to build
        /// ScheduleDate.
        /// </summary>
        DateTime _date;
        public DateTime Date
        {
            get => _date;
            set => SetProperty(ref _date, value);
        }

        TimeSpan _time;

        public TimeSpan Time
        {
            get => _time;
            set => SetProperty(ref _time, value);
        }

        bool _isFirstStep;
        public bool IsFirstStep
        {
            get => _isFirstStep;
            set => SetProperty(ref _isFirstStep, value);
        }

        EndorsementSetting _endorsementSettings;
        public EndorsementSetting EndorsementSettings
        {
            get => _endorsementSettings;
            set => SetProperty(ref _endorsementSettings, value);
        }

        /// <summary>
        /// One entry per targeted account. Page changes look up the entry whose TargettedAccount
        /// equals the chosen page id.
        /// </summary>
        List<ShareDetailSchedulingInfosSdo> _scheduleInfos;
        public List<ShareDetailSchedulingInfosSdo> ScheduleInfos
        {
            get => _scheduleInfos;
            set => SetProperty(ref _scheduleInfos, value);
        }

        /// <summary>
        /// Non-null when the current account already has a scheduled share. That switches Next to
        /// the scheduled-share sheet, prefills the comment and tagline from it, and allows
        /// deletion.
        /// </summary>
        ShareDetailSchedulingInfosSdo _displayedScheduleInfo;
        public ShareDetailSchedulingInfosSdo DisplayedScheduleInfo
        {
            get => _displayedScheduleInfo;
            set => SetProperty(ref _displayedScheduleInfo, value);
        }

        bool _isPostSharePreviewVisible;
        public bool IsPostSharePreviewVisible
        {
            get => _isPostSharePreviewVisible;
            set => SetProperty(ref _isPostSharePreviewVisible, value);
        }

        bool _isGooglePostSharePreviewVisible;
        public bool IsGooglePostSharePreviewVisible
        {
            get => _isGooglePostSharePreviewVisible;
            set => SetProperty(ref _isGooglePostSharePreviewVisible, value);
        }

        bool _isPreviewLoading;
        public bool IsPreviewLoading
        {
            get => _isPreviewLoading;
            set => SetProperty(ref _isPreviewLoading, value);
        }

        /// <summary>
        /// Raising IsShareYammerPossible is required because that flag depends on the network as
        /// well as on the group list.
        /// </summary>
        SocialNetworkNameSdo _targetNetwork;
        public SocialNetworkNameSdo TargetNetwork
        {
            get => _targetNetwork;
            set
            {
                SetProperty(ref _targetNetwork, value);
                RaisePropertyChanged(() => IsShareYammerPossible);
            }
        }

        /// <summary>
        /// Falls back to CompanyPageConstants.MyAccountKey when the chosen page has no id or the
        /// page choice is undone.
        /// </summary>
        string _companyPageId;
        public string CompanyPageId
        {
            get { return _companyPageId; }
            set { SetProperty(ref _companyPageId, value); }
        }

        PostSharePreviewViewModel _postSharePreview;
        public PostSharePreviewViewModel PostSharePreview
        {
            get { return _postSharePreview; }
            set { SetProperty(ref _postSharePreview, value); }
        }

        bool _isCompanyTaglineVisible;
        public bool IsCompanyTaglineVisible
        {
            get { return _isCompanyTaglineVisible; }
            set { SetProperty(ref _isCompanyTaglineVisible, value); }
        }

        bool _isCompanyTaglineRequired;
        public bool IsCompanyTaglineRequired
        {
            get { return _isCompanyTaglineRequired; }
            set { SetProperty(ref _isCompanyTaglineRequired, value); }
        }

        bool _isCompanyTaglineChecked;
        public bool IsCompanyTaglineChecked
        {
            get { return _isCompanyTaglineChecked; }
            set
            {
                SetProperty(ref _isCompanyTaglineChecked, value);

                // The tagline counts against the length limits only while checked, so the counters
                // must be recomputed on each toggle.
                UpdateRemainingChars();

                RaisePropertyChanged(() => TwitterRemainingCharsLabel);
                RaisePropertyChanged(() => LinkedInRemainingCharsLabel);
                RaisePropertyChanged(() => IsNextButtonEnabled);
            }
        }

        string _companyTaglineLabel;
        public string CompanyTaglineLabel
        {
            get { return _companyTaglineLabel; }
            set { SetProperty(ref _companyTaglineLabel, value); }
        }

        string _companyTagline;
        public string CompanyTagline
        {
            get { return _companyTagline; }
            set { SetProperty(ref _companyTagline, value); }
        }

        EltariaPostSdo _post;
        public EltariaPostSdo Post
        {
            get { return _post; }
            set { SetProperty(ref _post, value); }
        }

        string _postLinkLabel;
        public string PostLinkLabel
        {
            get { return _postLinkLabel; }
            set { SetProperty(ref _postLinkLabel, value); }
        }

        string _postLink;
        public string PostLink
        {
            get { return _postLink; }
            set { SetProperty(ref _postLink, value); }
        }

        bool _isPostLinkLabelVisible;
        public bool IsPostLinkLabelVisible
        {
            get { return _isPostLinkLabelVisible; }
            set { SetProperty(ref _isPostLinkLabelVisible, value); }
        }

        bool _isPostLinkVisible;
        public bool IsPostLinkVisible
        {
            get { return _isPostLinkVisible; }
            set { SetProperty(ref _isPostLinkVisible, value); }
        }

        string _commentPlaceholder;
        public string CommentPlaceholder
        {
            get { return _commentPlaceholder; }
            set { SetProperty(ref _commentPlaceholder, value); }
        }

        string _comment;
        public string Comment
        {
            get { return _comment; }
            set
            {
                // Assigned directly, not through SetProperty, so change notification and the
                // counter update run even when the same text is set again, for example after an AI
                // result or a comment-box reset.
                _comment = value;
                RaisePropertyChanged(() => Comment);

                UpdateRemainingChars();

                RaisePropertyChanged(() => TwitterRemainingCharsLabel);
                RaisePropertyChanged(() => LinkedInRemainingCharsLabel);
                RaisePropertyChanged(() => IsNextButtonEnabled);
            }
        }

        bool _twitterRemainingCharsShouldBeVisible;
        public bool TwitterRemainingCharsShouldBeVisible
        {
            get { return _twitterRemainingCharsShouldBeVisible; }
            set { SetProperty(ref _twitterRemainingCharsShouldBeVisible, value); }
        }

        /// <summary>
        /// May go negative when the comment plus tagline are too long;
        /// IsTwitterAndRemainingCharsValid then disables Next.
        /// </summary>
        int _twitterRemainingChars;
        public int TwitterRemainingChars
        {
            get { return _twitterRemainingChars; }
            set { SetProperty(ref _twitterRemainingChars, value); }
        }

        int _linkedInRemainingChars;
        public int LinkedInRemainingChars
        {
            get => _linkedInRemainingChars;
            set => SetProperty(ref _linkedInRemainingChars, value);
        }

        bool _linkedInRemainingCharsShouldBeVisible;
        public bool LinkedInRemainingCharsShouldBeVisible
        {
            get => _linkedInRemainingCharsShouldBeVisible;
            set => SetProperty(ref _linkedInRemainingCharsShouldBeVisible, value);
        }

        /// <summary>
        /// MediaDisplayModes is raised along with the video fields, so views bound to the mode list
        /// refresh when a video is set.
        /// </summary>
        EltariaMediaVideoViewModel _shareableVideo;
        public EltariaMediaVideoViewModel ShareableVideo
        {
            get => _shareableVideo;
            set
            {
                SetProperty(ref _shareableVideo, value);
                RaisePropertyChanged(() => MediaDisplayModes);
                RaisePropertyChanged(() => ShareableVideoThumbnail);
                RaisePropertyChanged(() => ShareableVideoUrl);
            }
        }

        bool _shouldDisplayVideoPreview;
        public bool ShouldDisplayVideoPreview
        {
            get => _shouldDisplayVideoPreview;
            set => SetProperty(ref _shouldDisplayVideoPreview, value);
        }

        string _customizeLabel;
        public string CustomizeLabel
        {
            get { return _customizeLabel; }
            set { SetProperty(ref _customizeLabel, value); }
        }

        string _scheduleButtonLabel;
        public string ScheduleButtonLabel
        {
            get { return _scheduleButtonLabel; }
            set { SetProperty(ref _scheduleButtonLabel, value); }
        }

        string _postButtonLabel;
        public string PostButtonLabel
        {
            get { return _postButtonLabel; }
            set { SetProperty(ref _postButtonLabel, value); }
        }

        bool _cardContentIsEmpty;
        public bool CardContentIsEmpty
        {
            get => _cardContentIsEmpty;
            set => SetProperty(ref _cardContentIsEmpty, value);
        }

        /// <summary>
        /// Set when an AI-generated comment is accepted, and passed on in the unshare message.
        /// </summary>
        Guid? _shareAISessionId;
        public Guid? ShareAISessionId
        {
            get { return _shareAISessionId; }
            set { SetProperty(ref _shareAISessionId, value); }
        }

        IEnumerable<ShareCommentTagSdo> _availableTags;
        public IEnumerable<ShareCommentTagSdo> AvailableTags
        {
            get => _availableTags;
            set
            {
                SetProperty(ref _availableTags, value);
                RaisePropertyChanged(() => ShouldShowAvailableTags);
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Every command property builds a new command on each read, so no command keeps state
        /// between uses. The virtual ones let subclasses swap in their own handlers.
        /// </summary>
        public virtual IMvxAsyncCommand PostCommand => new MvxAsyncCommand(DoPostCommand);
        public virtual IMvxAsyncCommand SaveCommand => new MvxAsyncCommand(DoSaveCommand);
        public IMvxAsyncCommand<int> SelectDisplayMode => new MvxAsyncCommand<int>(DoSelectDisplayMode);
        public IMvxAsyncCommand ShowCompanyPagesCommand => new MvxAsyncCommand(DoShowCompanyPages);
        public virtual IMvxAsyncCommand AddToQueueCommand => new MvxAsyncCommand(DoAddToQueueCommand);
        public IMvxAsyncCommand ToggleDisplayMode => new MvxAsyncCommand(DoToggleDisplayMode);
        public IMvxCommand<ShareCommentTagSdo> ShareTagClickedCommand => new MvxCommand<ShareCommentTagSdo>(DoShareTagClickedCommand);
        public IMvxAsyncCommand SelectMediasCommand => new MvxAsyncCommand(DoSelectMediasCommand);
        public IMvxAsyncCommand<bool> CompanyPageSelectionChangeResetCommand => new MvxAsyncCommand<bool>(DoCompanyPageSelectionChangeReset);
        public System.Windows.Input.ICommand SelectGroupCommand => new MvxCommand(DoSelectGroupCommand);
        public IMvxAsyncCommand NextCommand => new MvxAsyncCommand(DoNextCommand);
        public IMvxCommand ScheduleCommand => new MvxCommand(DoScheduleCommand);
        public System.Windows.Input.ICommand DeleteScheduleCommand => new MvxCommand(DoDeleteScheduleCommand);
        public IMvxAsyncCommand ConfirmDeleteScheduleCommand => new MvxAsyncCommand(DoConfirmDeleteScheduleCommand);
        public IMvxCommand<UploadImageViewModel> RemoveImageCommand => new MvxCommand<UploadImageViewModel>((i) => { });
        public IMvxAsyncCommand RequestGeneratedAIContent => new MvxAsyncCommand(DoRequestGeneratedAIContent);

        #endregion

        /// <summary>
        /// Leaving the share being written first asks whether to give it up (the cancel popup,
        /// which closes this screen when confirmed); the back press is consumed.
        /// </summary>
        public bool CancelScheduledShare()
        {
            XService.Instance.ShareNavigationClient.ShowCancelSharePopup(this);
            return true;
        }

        #region Labels

        /// <summary>
        /// Yammer shows the no-schedule label because DoNextCommand always posts it immediately.
        /// </summary>
        public string NextLabel => TargetNetwork == SocialNetworkNameSdo.yammer ? ShareResource.ShareNoSchedule : ShareResource.NextLabel;
        public string CancelLabel => ShareResource.CancelShareButtonLabel;

        public string DeleteScheduleButtonLabel => ShareResource.DeleteScheduleButtonLabel;


        public string SelectedYammerGroupLabel => ShareResource.SelectedGroupLabel;

        public string YammerGroupAlreadySharedOnText => ShareResource.GroupAlreadySharedOnText;

        public string ShareYammerImpossibleLabel => ShareResource.ShareYammerImpossibleLabel;

        public string OnlyOneYammerGroupLabel => ShareResource.OnlyOneGroupLabel;

        public bool HasOnlyOneYammerGroup => YammerGroups?.Count == 1;

        /// <summary>
        /// HasBeenSharedOn is nullable; a null value counts as not shared.
        /// </summary>
        public bool IsAlreadySharedOnLabelVisible
        {
            get
            {
                return TargetNetwork == SocialNetworkNameSdo.yammer && SelectedYammerGroup != null ? SelectedYammerGroup.HasBeenSharedOn.GetValueOrDefault() : false;
            }
        }

        public bool IsScheduleDateVisible => ScheduleDate != null;

        public string TwitterRemainingCharsLabel => TwitterRemainingChars.ToString();
        public string LinkedInRemainingCharsLabel => LinkedInRemainingChars.ToString();

        public string ShareableVideoThumbnail => ShareableVideo.ThumbnaiUrl as string;
        public string ShareableVideoUrl => ShareableVideo.VideoUrl;

        public bool ShouldShowAvailableTags => AvailableTags != null && AvailableTags.Any() && ShouldShowCommentEdit;

        #endregion

        #region Constructors

        /// <summary>
        /// Saving schedule changes is allowed by default. The flag is only passed on to the
        /// scheduled-share next-steps sheet.
        /// </summary>
        protected CustomizeShareBaseViewModel()
        {
            CanSaveScheduleModifications = true;
        }

        #endregion

        /// <summary>
        /// Called at the end of each page change, once the account, comment and tagline have been
        /// updated.
        /// </summary>
        public abstract void UpdatePostPreview();

        #region Commands

        /// <summary>
        /// Selects the mode at the given index, writes the selection back into the share options,
        /// then trims or fills the media selection to fit that mode's limits.
        /// </summary>
        Task DoSelectDisplayMode(int index)
        {
            // not supposed to happen, but I've experienced it through some lags during displaying

            if (MediaDisplayModes.Count <= index)
            {
                return Task.CompletedTask;
            }

            // Runs only after the bounds check above, so ElementAt cannot go past the end here.
            var selectedMode = MediaDisplayModes.ElementAt(index);

            // Clears every flag first, so exactly one mode stays Selected. DoSelectMediasCommand
            // reads that flag to pick its limits.
            foreach (var mode in MediaDisplayModes)
            {
                mode.Selected = false;
            }

            selectedMode.Selected = true;
            SelectedDisplayMode = selectedMode;

            // Copies the list into the multiple-medias option so the option carries the new
            // Selected flags.
            if (ShareDetails.AvailableOptions?.FirstOrDefault(o => o.ShareOptionType == ShareOptionTypeSdo.ShareMultipleMedias) is ShareMultipleMediasShareOptionSdo shareMultipleMedias)
            {
                shareMultipleMedias.MediasDisplayModes = MediaDisplayModes;
            }

            if (SelectedMedias.Count > selectedMode.MaxMedias)
            {
                // Keeps the first MaxMedias items. For example, 6 selected with a max of 4 removes
                // 2 items starting at index 4.
                SelectedMedias.RemoveRange(selectedMode.MaxMedias, SelectedMedias.Count - selectedMode.MaxMedias);
                return Task.CompletedTask;
            }
            // Too few medias for the new mode reopens the picker; its min/max come from the mode
            // flagged Selected above.
            if (SelectedMedias.Count < selectedMode.MinMedias)
            {
                return DoSelectMediasCommand();
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Opens the company-page chooser. The result is null on cancel, and then nothing changes.
        /// Otherwise the method applies the chosen page and restores or re-picks medias. If media
        /// picking is abandoned it falls back to the user's own account, and it always refreshes
        /// the comment, tagline and preview.
        /// </summary>
        async Task DoShowCompanyPages()
        {
            try
            {
                var result = await NavigationService.Instance.Navigate
                    <CompanyPagesChooserViewModel, CompanyPagesChooserViewModel.Navigation, CompanyPage.CompanyPageViewModel>(
                        new CompanyPagesChooserViewModel.Navigation(TargetNetwork));

                if (result != null)
                {
                    // Reset before the branches below; it is set back to true only when medias get
                    // picked or loaded.
                    ShouldSendMedias = false;

                    // Facebook without company-page permission, or in the 2018 share mode, cannot
                    // post natively to an SDK page. The screen switches to the default Facebook
                    // mode, with no schedule and no medias.
                    if (result.Type == CompanyPageEntryType.Sdk &&
                        TargetNetwork == SocialNetworkNameSdo.facebook &&
                        (EltariaApp.Instance.CurrentCompanyParameters.IsFacebookShareMode2018 ||
                         !EltariaApp.Instance.CurrentCompanyParameters.IsFacebookCompanyPagePermissionGranted))
                    {
                        ShouldShowFacebookDefault = true;
                        DisplayedScheduleInfo = null;
                        SelectedMedias = null;
                        IsPostSharePreviewVisible = PostSharePreview != null;
                        IsGooglePostSharePreviewVisible = false;
                    }
                    else
                    {
                        ShouldShowFacebookDefault = false;

                        // Looks for an existing schedule for the chosen page, so its medias can be
                        // restored.
                        var scheduleInfos = ScheduleInfos.FirstOrDefault(s => s.TargettedAccount == result.CompanyPage.Id);
                        // Keeps the previous selection so it can be put back if the user cancels
                        // picking for the new page.
                        var scheduledSelectedMedias = SelectedMedias;
                        SelectedMedias = null;

                        // Applies when the post offers multiple medias and the chosen page's
                        // schedule has none to share; the user must then pick medias for this
                        // page.
                        if (ShareDetails.AvailableOptions?.FirstOrDefault(o => o.GetType() == typeof(ShareMultipleMediasShareOptionSdo)) is ShareMultipleMediasShareOptionSdo shareMultipleMedias &&
                            (scheduleInfos?.NativeSharingInfos?.MediasToShare == null || !scheduleInfos.NativeSharingInfos?.MediasToShare?.Any() == true))
                        {
                            // SelectedMedias was just nulled, so this normally opens the picker.
                            if (!SelectedMedias.Safe().Any())
                            {
                                await DoSelectMediasCommand();
                            }

                            if (SelectedMedias.Safe().Any())
                            {
                                ShouldSendMedias = true;
                                IsPostSharePreviewVisible = false;
                                IsGooglePostSharePreviewVisible = false;
                            }
                            else
                            {
                                // Picking was cancelled. With no preview to fall back on, the old
                                // medias are restored and the page choice is undone by nulling
                                // result.
                                if (PostSharePreview == null)
                                {
                                    // Nulling result sends control to the reset branch below,
                                    // which returns to the user's own account.
                                    SelectedMedias = scheduledSelectedMedias;

                                    result = null;

                                    IsPostSharePreviewVisible = false;
                                    IsGooglePostSharePreviewVisible = false;
                                }
                                else if (CompanyPageId == CompanyPageConstants.MyAccountKey && TargetNetwork == SocialNetworkNameSdo.facebook)
                                {
                                    // CompanyPageId still holds the previously chosen page here,
                                    // because it is only reassigned further down. Coming from the
                                    // user's own Facebook account, the link preview is shown and
                                    // the reset switches to the default Facebook mode.
                                    IsPostSharePreviewVisible = true;
                                    IsGooglePostSharePreviewVisible = false;

                                    await DoCompanyPageSelectionChangeReset(true);
                                }
                                else
                                {
                                    // Any other cancelled pick restores the old medias and undoes
                                    // the page choice, just as when no preview exists.
                                    IsPostSharePreviewVisible = false;
                                    IsGooglePostSharePreviewVisible = false;

                                    SelectedMedias = scheduledSelectedMedias;
                                    result = null;
                                }
                            }
                        }
                        else if (scheduleInfos?.NativeSharingInfos?.MediasToShare?.Any() == true)
                        {
                            // The page already has scheduled medias, so they are reloaded instead
                            // of opening the picker.
                            SelectedMedias = scheduleInfos.NativeSharingInfos.MediasToShare.ToUploadImageViewModels().ToList();
                            ShouldSendMedias = true;
                            IsPostSharePreviewVisible = false;
                            IsGooglePostSharePreviewVisible = false;
                        }
                    }

                    // Reached with a non-null result only if no branch above undid the choice.
                    if (result != null && result.CompanyPage != null)
                    {
                        UserPicture = result.CompanyPage.AccountPictureUrl;
                        Username = result.CompanyPage.Text;

                        // A page without an id is the user's own account, stored under the shared
                        // key.
                        var companyPageId = result.CompanyPage.Id ?? CompanyPageConstants.MyAccountKey;

                        CompanyPageId = companyPageId;

                        DisplayedScheduleInfo = ScheduleInfos.FirstOrDefault(s => s.TargettedAccount == companyPageId);

                        ScheduleDate = DisplayedScheduleInfo?.SchedulingDate.ToLocalTime();
                    }
                    else
                    {
                        // Undoing the choice clears the schedule and identity, so the view shows
                        // no page-specific data.
                        CompanyPageId = CompanyPageConstants.MyAccountKey;
                        DisplayedScheduleInfo = null;
                        ScheduleDate = null;
                        UserPicture = null;
                        Username = null;
                    }

                    // Re-run after DisplayedScheduleInfo changes, so the comment takes the new
                    // page's scheduled text or the default prefill.
                    InitCommentBox();

                    // A scheduled share's own tagline choice wins; otherwise the post's default
                    // for this network is used.
                    IsCompanyTaglineChecked = DisplayedScheduleInfo?.IsEndorsementEnable ?? Post.GetScheduledEndorsementValueOrDefault(EndorsementSettings, TargetNetwork);

                    // With endorsement enabled, the tagline shows except in the default Facebook
                    // mode.
                    if (EndorsementSettings.Type != EndorsementTypeSdo.Disable)
                    {
                        IsCompanyTaglineVisible = !ShouldShowFacebookDefault;
                    }

                    UpdatePostPreview();
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Switches between the available display modes and then applies the same limit handling as
        /// DoSelectDisplayMode. It does nothing when no mode is selected yet.
        /// </summary>
        Task DoToggleDisplayMode()
        {
            if (SelectedDisplayMode == null)
            {
                return Task.CompletedTask;
            }

            var previousMode = SelectedDisplayMode;

            SelectedDisplayMode = SelectedDisplayMode.GetOtherMode(MediaDisplayModes);
            // Cleared before the new mode is flagged, so if GetOtherMode returns the same entry it
            // stays Selected.
            previousMode.Selected = false;
            SelectedDisplayMode.Selected = true;

            // Writes the updated flags back into the multiple-medias option, as
            // DoSelectDisplayMode does.
            if (ShareDetails.AvailableOptions?.FirstOrDefault(o => o.ShareOptionType == ShareOptionTypeSdo.ShareMultipleMedias) is ShareMultipleMediasShareOptionSdo shareMultipleMedias)
            {
                shareMultipleMedias.MediasDisplayModes = MediaDisplayModes;
            }

            // Same trimming as in DoSelectDisplayMode: 5 medias with a max of 1 removes 4 items
            // starting at index 1.
            if (SelectedMedias.Count > SelectedDisplayMode.MaxMedias)
            {
                SelectedMedias.RemoveRange(SelectedDisplayMode.MaxMedias, SelectedMedias.Count - SelectedDisplayMode.MaxMedias);
                return Task.CompletedTask;
            }
            if (SelectedMedias.Count < SelectedDisplayMode.MinMedias)
            {
                return DoSelectMediasCommand();
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// The tag isn't inserted here; it is only published, with this view model as the sender.
        /// </summary>
        void DoShareTagClickedCommand(ShareCommentTagSdo tag)
        {
            EltariaMvxMessenger.Instance.Publish(new ShareTagClickedMessage(this, tag), false);
        }

        /// <summary>
        /// Builds the candidate list from the multiple-medias option, marks the current choice on
        /// it, and opens the picker unless only one media exists. A non-null answer replaces
        /// SelectedMedias and enables sending.
        /// </summary>
        async Task DoSelectMediasCommand()
        {
            // Cleared first, so an early return or a cancelled picker leaves sending off.
            ShouldSendMedias = false;
            var shareOptions = ShareDetails?.AvailableOptions;
            // Without share options there is nothing to pick from, so the method leaves the
            // selection unchanged.
            if (shareOptions == null || !shareOptions.Any())
            {
                return;
            }

            if (shareOptions.FirstOrDefault(o => o.ShareOptionType == ShareOptionTypeSdo.ShareMultipleMedias) is ShareMultipleMediasShareOptionSdo shareMultipleMedias)
            {
                // The flagged mode decides the limits only when it belongs to the current target
                // network.
                var mediaDisplayModeSelected = shareMultipleMedias.MediasDisplayModes.FirstOrDefault(mode => mode.Selected);

                var mediasToMediaViewModels = shareMultipleMedias.ShareableMedias.ToUploadImageViewModels().ToList();

                // For example, a selected mode for this network with a max of 4 overrides the
                // option's max; a mode for another network falls back to the option's own limits.
                var maxMedias = mediaDisplayModeSelected != null && mediaDisplayModeSelected.TargetNetworkName == TargetNetwork ? mediaDisplayModeSelected.MaxMedias : shareMultipleMedias.MaxMedias;
                var minMedias = mediaDisplayModeSelected != null && mediaDisplayModeSelected.TargetNetworkName == TargetNetwork ? mediaDisplayModeSelected.MinMedias : shareMultipleMedias.MinMedias;

                if (SelectedMedias != null)
                {
                    foreach (var media in SelectedMedias)
                    {
                        // Candidates are matched to the current selection by image string
                        // equality, and Selected and Order are copied over so the picker opens
                        // with the previous choice.
                        var associatedMedia = mediasToMediaViewModels.FirstOrDefault(am => (am.Image as string)?.Equals(media.Image) == true);

                        if (associatedMedia != null)
                        {
                            associatedMedia.Selected = true;
                            associatedMedia.Order = media.Order;
                        }
                    }
                }
                else SelectedMedias = new(shareMultipleMedias.ShareableMedias.FindAll(m => m.Selected == true).ToUploadImageViewModels());

                // When SelectedMedias was null, the line above seeded it from medias flagged
                // Selected in the option.
                List<UploadImageViewModel> selectedMedias = null;

                // A single shareable media is taken without showing the picker.
                if (mediasToMediaViewModels.Count == 1)
                {
                    selectedMedias = new List<UploadImageViewModel>() { mediasToMediaViewModels.FirstOrDefault() };
                }
                else
                {
                    // The picker gets the candidates, a copy of the current choice, and the min
                    // and max. A null result leaves SelectedMedias as it was.
                    selectedMedias = await NavigationService.Instance.Navigate
                        <MultiMediaImagePickerViewModel, MultiMediaImagePickerViewModel.Navigation, List<UploadImageViewModel>>(
                            new MultiMediaImagePickerViewModel.Navigation(mediasToMediaViewModels, SelectedMedias.ToList(), minMedias, maxMedias)
                    );
                }

                // Copied into a new list so later trimming doesn't touch the picker's list.
                if (selectedMedias != null)
                {
                    SelectedMedias = new List<UploadImageViewModel>(selectedMedias);
                    ShouldSendMedias = true;
                }
            }
        }

        /// <summary>
        /// For networks other than Facebook, undoing a page choice leaves the screen. For Facebook
        /// it drops the medias, switches to default mode when cancelling, and updates tagline
        /// visibility.
        /// </summary>
        Task DoCompanyPageSelectionChangeReset(bool isCancel)
        {
            if (TargetNetwork != SocialNetworkNameSdo.facebook)
            {
                return GoBackTo(ViewModelFromType);
            }

            // The default Facebook mode shares a link, so medias picked for a page no longer
            // apply.
            SelectedMedias = null;

            if (isCancel)
            {
                ShouldShowFacebookDefault = true;
            }

            if (EndorsementSettings.Type != EndorsementTypeSdo.Disable)
            {
                IsCompanyTaglineVisible = !ShouldShowFacebookDefault;
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Opens the group picker with the current group preselected; SetGroup stores the chosen
        /// group.
        /// </summary>
        void DoSelectGroupCommand()
        {
            var group = SelectedYammerGroup;
            XService.Instance.ShareNavigationClient.ShowYammerGroupPicker(this, YammerGroups, group);
        }

        /// <summary>
        /// Handles the Next button in a fixed order: required data, content moderation, Facebook
        /// link sharing, immediate posting, then the next-steps sheet.
        /// </summary>
        async Task DoNextCommand()
        {
            // Without company parameters or a post, none of the paths below can run, so the tap is
            // ignored.
            if (EltariaApp.Instance.CurrentCompanyParameters == null || Post == null)
            {
                return;
            }

            // Returns false while another load or check is running, or when moderation rejects the
            // comment.
            var appropriateContent = await CheckAppropriateContent();
            if (!appropriateContent)
            {
                return;
            }

            // The default Facebook mode bypasses native posting and hands a link share to the
            // Facebook service.
            if (ShouldShowFacebookDefault && TargetNetwork == SocialNetworkNameSdo.facebook && EltariaApp.Instance.CurrentCompanyParameters != null &&
                (EltariaApp.Instance.CurrentCompanyParameters.IsFacebookShareMode2018 || !EltariaApp.Instance.CurrentCompanyParameters.IsFacebookCompanyPagePermissionGranted))
            {
                // On iOS this screen is closed before the link share starts; other platforms leave
                // it open.
                if (EltariaApp.Instance.CurrentDevice.IsIos)
                {
                    Close();
                }
                await FacebookService.Instance.ShareLink(ChannelId, Post.Id, IsPostAsYourOwn, ViewModelFromType);
            }
            else
            {
                // An unscheduled share with scheduling turned off has no next step to choose, so
                // it posts right away.
                if (DisplayedScheduleInfo == null &&
                    EltariaApp.Instance.CurrentCompanyParameters?.IsSchedulingEnabled == false)
                {
                    await DoPostCommand();
                    return;
                }

                // Yammer is never scheduled or queued, matching the no-schedule Next label.
                if (TargetNetwork == SocialNetworkNameSdo.yammer)
                {
                    await DoPostCommand();

                    return;
                }

                // A fresh share gets a sheet that may offer add-to-queue. An existing schedule
                // gets a sheet that may allow saving changes.
                if (DisplayedScheduleInfo == null)
                {
                    XService.Instance.ShareNavigationClient.ShowShareNextSteps(this,
                        TargetNetwork, Post.SocialNetwork(), IsPostAsYourOwn, ShareDetails.DisplayAddToQueueButton);
                }
                else
                {
                    XService.Instance.ShareNavigationClient.ShowScheduledShareNextSteps(this,
                        TargetNetwork, Post.SocialNetwork(), IsPostAsYourOwn, CanSaveScheduleModifications);
                }
            }
        }

        /// <summary>
        /// Base implementation returns null instead of a task; subclasses override it to publish
        /// the actual share.
        /// </summary>
        public virtual Task DoPostCommand()
        {
            return null;
        }

        public virtual Task DoSaveCommand()
        {
            return null;
        }

        void DoScheduleCommand()
        {
            // The open modal is closed before the date picker is shown.
            EltariaMvxMessenger.Instance.Publish(new CloseModalMessage(this), false);

            // The picker opens on the day already scheduled, or on today.
            var now = ScheduleDate?.Date ?? DateTime.Now;
            XService.Instance.ShareNavigationClient.ShowDatePicker(this, now);
        }

        /// <summary>
        /// Only asks for confirmation; ConfirmDeleteScheduleCommand performs the unshare.
        /// </summary>
        void DoDeleteScheduleCommand()
        {
            XService.Instance.ShareNavigationClient.ShowConfirmShareDeletion(this);
        }

        /// <summary>
        /// Base implementation returns null; subclasses provide queueing.
        /// </summary>
        public virtual Task DoAddToQueueCommand() { return null; }

        /// <summary>
        /// Publishes an unshare message for the displayed schedule and returns to the originating
        /// screen. Without a schedule there is nothing to delete.
        /// </summary>
        Task DoConfirmDeleteScheduleCommand()
        {
            if (DisplayedScheduleInfo == null)
            {
                return Task.CompletedTask;
            }

            // The schedule is identified only by its scheduled id, wrapped in a new
            // ScheduleInfoSdo. The current comment, page, channel and AI session go along with it.
            EltariaMvxMessenger.Instance.Publish(new ShareMessage(this, Post, TargetNetwork, Comment, PostShareModePCL.Unshare, false, false, null, string.Empty, null,
                new ScheduleInfoSdo { Id = DisplayedScheduleInfo.ScheduledId }, ChannelId, CompanyPageId, null, MediasDisplayModeSdo.IMAGE, teamsShareTarget: null,
                shareAISessionId: ShareAISessionId), false);

            return GoBackTo(ViewModelFromType);
        }

        /// <summary>
        /// Opens the AI content screen for this network and post. Exceptions are logged and not
        /// rethrown, so a failure leaves the comment unchanged.
        /// </summary>
        async Task DoRequestGeneratedAIContent()
        {
            try
            {
                if (Post != null)
                {
                    var result = await NavigationService.Instance.Navigate<ShareAIContentDetailViewModel,
                        ShareAIContentDetailViewModel.Navigation, GeneratedContentInfosSdo>(
                        new ShareAIContentDetailViewModel.Navigation(TargetNetwork, Post));

                    // Only the first generated text is used. Assigning it through Comment
                    // recomputes the counters and the Next state.
                    if (result != null && result.TextList.Safe().FirstOrDefault() != null)
                    {
                        Comment = result.TextList.FirstOrDefault();
                        ShareAISessionId = result.SessionId;
                    }
                }
            }
            catch (System.Exception ex)
            {
                AppLogger.Instance.TrackException(ex, null);
            }
        }

        #endregion

        /// <summary>
        /// Recomputes both remaining-character counts from the raw comment field and the tagline,
        /// which counts only while checked.
        /// </summary>
        void UpdateRemainingChars()
        {
            var tagline = IsCompanyTaglineChecked ? CompanyTagline : string.Empty;
            // With no configured max length, LinkedIn gets 0, which still passes the LinkedIn
            // check for Next.
            LinkedInRemainingChars = ShareDetails?.CommentMaxLength != null ? Post.GetLinkedInRemainingChars(_comment, tagline, ShareDetails.CommentMaxLength.Value) : 0;
            // Without a post, Twitter falls back to the maximum text length minus the space
            // reserved for the generated link.
            TwitterRemainingChars = Post?.GetTwitterRemainingChars(_comment, tagline, ShareDetails?.TwitterPrefillUrl)
                ?? Twitter.TwitterHelper.TWITTER_TEXT_MAX_LENGTH -
                (ApplicationConstants.TWITTER_GENERATED_CREDENTIAL_LINK_SIZE);
        }

        /// <summary>
        /// Stores the picked day with the time of day cut to midnight, then opens the time picker.
        /// </summary>
        public void SetDate(DateTime date)
        {
            Date = new DateTime(date.Year, date.Month, date.Day);

            // The time picker starts at the scheduled time, or at 15 minutes from now, which
            // matches the earliest time ScheduleDateIsNotValid accepts today.
            XService.Instance.ShareNavigationClient.ShowTimePicker(this, ScheduleDate?.TimeOfDay ?? DateTime.Now.AddMinutes(15).TimeOfDay);
        }

        /// <summary>
        /// Returns false while IsLoading is set, so a second tap during a running check does
        /// nothing. When moderation is enabled, the result comes from the moderation check;
        /// otherwise it is true.
        /// </summary>
        protected async Task<bool> CheckAppropriateContent()
        {
            if (IsLoading)
            {
                return false;
            }

            if (ShareDetails != null)
            {
                if (ShareDetails?.ContentModerationEnabled == true)
                {
                    // Set for the duration of the check so concurrent calls return false early.
                    IsLoading = true;

                    try
                    {
                        var approve = await ModerationHelper.CheckModerationShareComment(Comment);

                        return approve;
                    }
                    finally
                    {
                        // Runs even if the moderation call throws, so the screen doesn't stay
                        // busy. The exception itself still propagates.
                        IsLoading = false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Builds ScheduleDate from the stored day plus the picked hours, minutes and seconds, then
        /// lets the subclass confirm. For example, a day at midnight plus 14:30:00 gives that day
        /// at 14:30.
        /// </summary>
        public async Task SetTime(TimeSpan time)
        {
            ScheduleDate = new DateTime(Date.Year, Date.Month, Date.Day, time.Hours, time.Minutes, time.Seconds);
            await ConfirmSchedule();
        }

        /// <summary>
        /// Publishes the share, closes the modal and returns to the given screen, in that order.
        /// </summary>
        public async Task SubmitMessage(ShareMessage shareMessage, Type viewModelFromType)
        {
            EltariaMvxMessenger.Instance.Publish(shareMessage, false);
            EltariaMvxMessenger.Instance.Publish(new CloseModalMessage(this), false);

            await GoBackTo(viewModelFromType);
        }

        /// <summary>
        /// Picks the prefill text, optionally for a specific share content, and assigns the comment
        /// through the extension, which is given that prefill as its default.
        /// </summary>
        public void InitCommentBox(Guid? pscId = null)
        {
            string commentText = string.Empty;
            if (pscId.HasValue)
            {
                // If no content entry matches the id, the general prefill text is used instead.
                commentText = ShareDetails.ShareContentsList.FirstOrDefault(c => pscId is { } && c.PscId == pscId.Value)?.PrefillText ?? ShareDetails.PrefillTxt;
            }
            else
            {
                commentText = ShareDetails.PrefillTxt;
            }

            CommentPlaceholder = ShareResource.SocialShareCommentPlaceholder;
            // Assigning through Comment recomputes the counters as well as the text.
            Comment = DisplayedScheduleInfo.GetScheduledCommentOrDefault(defaultValue: commentText);
        }

        /// <summary>
        /// Decides whether the page selector shows, which account is shown first, and whether the
        /// default Facebook mode applies, based on company parameters and the user's pages for the
        /// target network.
        /// </summary>
        public void InitializeSocialNetworkInfos()
        {
            // Start value only; the branches below may override it.
            ShouldDisplayCompanyPagesSelector = TargetNetwork == SocialNetworkNameSdo.facebook || TargetNetwork == SocialNetworkNameSdo.linkedin || TargetNetwork == SocialNetworkNameSdo.google;

            // With company-page sharing off, the selector is kept only for Facebook's default
            // link-share mode, and then only one page is offered.
            if (!EltariaApp.Instance.CurrentCompanyParameters.IsCompanyPageShareEnabled)
            {
                if (TargetNetwork == SocialNetworkNameSdo.facebook && (EltariaApp.Instance.CurrentCompanyParameters.IsFacebookShareMode2018 || !EltariaApp.Instance.CurrentCompanyParameters.IsFacebookCompanyPagePermissionGranted))
                {
                    ShouldShowFacebookDefault = true;
                    ShouldDisplayCompanyPagesSelector = true;
                    HasMultiplePages = false;
                    return;
                }

                ShouldDisplayCompanyPagesSelector = false;
                return;
            }

            List<CompanyPageLightSdo> socialAccounts;

            // The user's pages are keyed by the lowercase network name.
            if (EltariaApp.Instance.CurrentUserProfile.CompanyPages.TryGetValue(TargetNetwork.ToLowerString(), out socialAccounts))
            {
                // At most one entry may be the user's own account, because SingleOrDefault throws
                // when it finds two.
                var account = socialAccounts.SingleOrDefault(p => p.IsMyAccount());

                if (account != null)
                {
                    UserPicture = account.AccountPictureUrl;
                    Username = account.Text;
                    CompanyPageId = account.Id;
                }
                else
                {
                    // Without an own-account entry, the first page is shown. An empty list leaves
                    // the picture, name and page id null.
                    var firstAccount = socialAccounts.FirstOrDefault();
                    UserPicture = firstAccount?.AccountPictureUrl;
                    Username = firstAccount?.Text;
                    CompanyPageId = firstAccount?.Id;
                }

                // Restricted Facebook access switches to default mode even when pages exist.
                ShouldShowFacebookDefault = TargetNetwork == SocialNetworkNameSdo.facebook && (EltariaApp.Instance.CurrentCompanyParameters.IsFacebookShareMode2018 || !EltariaApp.Instance.CurrentCompanyParameters.IsFacebookCompanyPagePermissionGranted);

                // Only ever set to true here; fewer than two pages leave any earlier value
                // unchanged.
                if (socialAccounts.Count >= 2)
                {
                    HasMultiplePages = true;
                }

                ShouldDisplayCompanyPagesSelector = true;
            }
            else if (TargetNetwork == SocialNetworkNameSdo.facebook && (EltariaApp.Instance.CurrentCompanyParameters.IsFacebookShareMode2018 ||
                !EltariaApp.Instance.CurrentCompanyParameters.IsFacebookCompanyPagePermissionGranted))
            {
                // No pages for Facebook under restricted access still allows the default
                // link-share mode.
                ShouldShowFacebookDefault = true;
                ShouldDisplayCompanyPagesSelector = true;
                HasMultiplePages = false;
            }
            else
            {
                // Other networks without pages show no selector.
                ShouldDisplayCompanyPagesSelector = false;
            }
        }

        /// <summary>
        /// Assigning through the property also refreshes the already-shared label.
        /// </summary>
        public void SetGroup(YammerGroup group)
        {
            SelectedYammerGroup = group;
        }

        #region Private methods

        /// <summary>
        /// Returns true and clears ScheduleDate when it is in the past, beyond the company's
        /// maximum days, or today but less than about 15 minutes ahead. A null date is valid.
        /// </summary>
        protected bool ScheduleDateIsNotValid()
        {
            // For example, with 30 maximum days, anything later than now plus 30 days is rejected.
            var maximumDate = DateTime.Now.AddDays(EltariaApp.Instance.CurrentCompanyParameters.SchedulingMaxDays);
            var nowPlus15Minutes = DateTime.Now.AddMinutes(15);
            // The same-day check adds one minute of slack. At 10:00, a time of 10:13 gives 10:14,
            // which is before 10:15, so it is rejected; 10:14 gives 10:15 and passes.
            var isNotValid = (ScheduleDate.HasValue && ScheduleDate > maximumDate) ||
                (ScheduleDate.HasValue && ScheduleDate < DateTime.Now) ||
                (ScheduleDate.HasValue && ScheduleDate.Value.Day == DateTime.Now.Day && ScheduleDate.Value.Month == DateTime.Now.Month && ScheduleDate.Value.AddMinutes(1) < nowPlus15Minutes);

            if (isNotValid)
            {
                // Clearing the date also hides the schedule date label through
                // IsScheduleDateVisible.
                ScheduleDate = null;
            }

            return isNotValid;
        }

        /// <summary>
        /// Called after SetTime builds the date; the base does nothing, and subclasses validate and
        /// act.
        /// </summary>
        protected virtual Task ConfirmSchedule()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// These three networks have extra rules for Next; every other network passes this check.
        /// </summary>
        bool IsNotTwitterLinkedInOrYammer()
        {
            return TargetNetwork != SocialNetworkNameSdo.twitter &&
                TargetNetwork != SocialNetworkNameSdo.linkedin &&
                TargetNetwork != SocialNetworkNameSdo.yammer;
        }

        /// <summary>
        /// Only the LinkedIn length limit is checked; the comment may be empty.
        /// </summary>
        bool IsLinkedInAndRemainingCharsValid()
        {
            return TargetNetwork == SocialNetworkNameSdo.linkedin && LinkedInRemainingChars >= 0;
        }

        /// <summary>
        /// A Yammer share needs at least one available group; which group is selected isn't checked
        /// here.
        /// </summary>
        bool IsYammerAndGroupsValid()
        {
            return TargetNetwork == SocialNetworkNameSdo.yammer && YammerGroups?.Any() == true;
        }

        /// <summary>
        /// Twitter needs a non-negative count and, in most cases, a minimum comment length. Only a
        /// repost of a Twitter post (not posted as your own) skips the length rule: with
        /// IsPostAsYourOwn false and a Twitter post, an empty comment passes, while a post from
        /// another network needs MIN_COMMENT_SIZE characters.
        /// </summary>
        bool IsTwitterAndRemainingCharsValid()
        {
            return TargetNetwork == SocialNetworkNameSdo.twitter &&
                TwitterRemainingChars >= 0 &&
                ((IsPostAsYourOwn && Comment.Length >= ApplicationConstants.MIN_COMMENT_SIZE) ||
                (!IsPostAsYourOwn && ((Post.SocialNetworkType.ToSocialNetworkNameSdo() != SocialNetworkNameSdo.twitter
                                && Comment.Length >= ApplicationConstants.MIN_COMMENT_SIZE)
                                || Post.SocialNetworkType.ToSocialNetworkNameSdo() == SocialNetworkNameSdo.twitter)));
        }
        #endregion
    }
}
