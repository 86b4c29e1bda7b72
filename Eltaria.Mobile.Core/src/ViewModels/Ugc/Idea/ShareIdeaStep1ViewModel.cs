/*
 * Backs the first screen for writing an idea: it holds the text, the publication start and end
 * dates, and the channel and category pickers, and turns them into a publish message. Initialize
 * runs InitializeLogic, which sets the share flags from the company's share mode and fills the
 * dates from the archiving privacy settings. It then takes over any stored auto-draft, builds the
 * two suggestion view models and, when reopening a failed post, overwrites fields from that post.
 * A change to Content rebuilds the mention-filled text used for sending and saves the draft in the
 * background. The next-step command checks the posting limit, and the moderation result when
 * moderation is on and the device is online, before Submit publishes the message and leaves the
 * screen.
 */
using Diacritics.Extensions;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.Content.UserContent;
using Eltaria.DataObject.PrivacySettings;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Controls.MentionBox;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.Core.Services.Context;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Dialogs;
using Eltaria.Mobile.Core.ViewModels.FailedUGCs;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Linq;
using System.Threading.Tasks;
using static Eltaria.Mobile.Core.Services.Notifications.MvxMsgToast;

namespace Eltaria.Mobile.Core.ViewModels.Ugc.Idea;

using Ugc = Eltaria.Mobile.EmbeddedResources.Ugc;

/// <summary>
/// Takes a Navigation parameter, which PrepareImpl stores in Nav for later steps to read.
/// </summary>
public class ShareIdeaStep1ViewModel : BaseViewModel<ShareIdeaStep1ViewModel.Navigation>
{
    #region Navigation class

    /// <summary>
    /// Parameter for this screen: the type of the view model that opened it, and an optional failed
    /// post to reopen for editing.
    /// </summary>
    public class Navigation
    {
        public Navigation(Type viewModelFromType, FailedUgcItemViewModel? failedUgc = null)
        {
            ViewModelFromType = viewModelFromType;
            FailedUgc = failedUgc;
        }

        /// <summary>
        /// Submit compares this with the my-contents and failed-posts view models to decide whether
        /// to open the contents list after closing.
        /// </summary>
        public Type ViewModelFromType { get; set; }
        /// <summary>
        /// When set, InitializeLogic refills text, channels, categories and dates from it, and
        /// Submit passes its publish message id into the new message.
        /// </summary>
        public FailedUgcItemViewModel? FailedUgc { get; set; }
    }

    #endregion

    #region Fields

    private string _userProfileImageUrl;
    private string _userProfileName;
    private DateTime _beginDate;
    private DateTime _endDate;
    private string _content;
    private bool _ugcModerationEnabled;
    private bool _isTwitterTextVisible;
    private bool _isShareSwitchVisible;
    private bool _shareAllowed;
    private SuggestChannelsViewModel? _suggestChannelsViewModel;
    private SuggestCategoriesViewModel? _suggestCategoriesViewModel;
    /// <summary>
    /// The same draft instance goes to both suggestion view models, and the Content setter and
    /// Submit write text and mentions into it. InitializeLogic must set it before Content is
    /// assigned, because the setter dereferences it.
    /// </summary>
    private UgcDraftModel? _currentUgcDraftModel;
    // Distinct content to send
    private string _contentToSend;

    #endregion

    #region Ctor

    public override void ViewAppeared()
    {
        // Hides the bottom navigation bar while this screen is shown.
        this.IsBottomNavigationVisible(false);
    }

    /// <summary>
    /// MvvmCross calls Prepare before Initialize, so Nav is already set when InitializeLogic reads
    /// it.
    /// </summary>
    protected override void PrepareImpl(Navigation parameter)
    {
        Nav = parameter;
    }

    public override async Task Initialize()
    {
        await InitializeLogic();
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
        // Removes the channel handler before the base teardown runs.
        DoViewDestroy();
        base.ViewDestroy(viewFinishing);
    }

    #endregion

    #region Commands

    public IMvxCommand ResetEndDateCommand
    {
        // Each read of the property builds a new command.
        get { return new MvxCommand(DoResetEndDate); }
    }

    public IMvxAsyncCommand ShowBeginDateTimePickerCommand
    {
        get
        {
            // With concurrent execution off, a second tap does not open another picker while one
            // is still awaited.
            return new MvxAsyncCommand(DoShowBeginDateTimePicker,
                allowConcurrentExecutions:false);
        }
    }

    public IMvxAsyncCommand ShowEndDateTimePickerCommand
    {
        get
        {
            return new MvxAsyncCommand(DoShowEndDateTimePicker,
                allowConcurrentExecutions:false);
        }
    }

    public IMvxAsyncCommand ShowNextStepCommand
    {
        get
        {
            // With concurrent execution off, a repeated tap cannot start a second submission while
            // the first is awaited.
            return new MvxAsyncCommand(DoShowNextStep,
                allowConcurrentExecutions:false);
        }
    }

    #endregion

    #region Properties

    public string BeginDateLabel
    {
        get
        {
            // A default(DateTime) value means no date, so the label shows an ellipsis. The g
            // format prints the current culture's short date and short time.
            if (BeginDate != default(DateTime))
            {
                return string.Format(WriteContentStrings.TxtUgcBeginDateLabel, BeginDate.ToString(@"g"));
            }

            return string.Format(WriteContentStrings.TxtUgcBeginDateLabel, @"...");
        }
    }

    public string OnlyBeginDateLabel
    {
        get
        {
            if (BeginDate != default(DateTime))
            {
                return BeginDate.ToString(@"g");
            }

            return @"...";
        }
    }

    /// <summary>
    /// DoResetEndDate and InitializeLogic store DateTime.MinValue, which equals default(DateTime),
    /// to mean no end date. That value therefore shows as the ellipsis.
    /// </summary>
    public string EndDateLabel
    {
        get
        {
            if (EndDate != default(DateTime))
            {
                return string.Format(WriteContentStrings.TxtUgcEndDateLabel, EndDate.ToString(@"g"));
            }

            return string.Format(WriteContentStrings.TxtUgcEndDateLabel, @"...");
        }
    }

    public string OnlyEndDateLabel
    {
        get
        {
            if (EndDate != default(DateTime))
            {
                return EndDate.ToString(@"g");
            }

            return @"...";
        }
    }

    /// <summary>
    /// True only when text exists, both suggestion view models are built, the channel picker
    /// reports it can send, and UgcHelper accepts the date pair. BeginDate, EndDate and the channel
    /// handler raise change notifications for it.
    /// </summary>
    public bool CanSend
    {
        get
        {
            return !string.IsNullOrEmpty(Content)
                   && SuggestCategoriesViewModel != null
                   && SuggestChannelsViewModel != null
                   && SuggestChannelsViewModel.CanSend
                   && UgcHelper.StartAndEndDateValid(this.BeginDate, this.EndDate);
        }
    }

    public string UserProfileImageUrl
    {
        get => _userProfileImageUrl;
        set => SetProperty(ref _userProfileImageUrl, value);
    }

    public string UserProfileName
    {
        get => _userProfileName;
        set => SetProperty(ref _userProfileName, value);
    }

    public DateTime BeginDate
    {
        get => _beginDate;
        // Setting either date also notifies CanSend and the two labels, because they are computed
        // from it.
        set
        {
            SetProperty(ref _beginDate, value);
            RaisePropertyChanged(() => BeginDateLabel);
            RaisePropertyChanged(() => CanSend);
            RaisePropertyChanged(() => OnlyBeginDateLabel);
        }
    }

    public DateTime EndDate
    {
        get => _endDate;
        set
        {
            SetProperty(ref _endDate, value);
            RaisePropertyChanged(() => EndDateLabel);
            RaisePropertyChanged(() => CanSend);
            RaisePropertyChanged(() => OnlyEndDateLabel);
        }
    }

    public string Content
    {
        get => _content;
        set
        {
            // Only a real change rebuilds the send text and saves the draft, so assigning the same
            // text again does nothing.
            if (_content != value)
            {
                SetProperty(ref _content, value);
                
                // Mentions come from the shared MentionBox singleton, not from this view model.
                // InitializeLogic copies the draft's mentions into it before the first assignment.
                var cachedMentions = MentionBox.Instance.UserMentions;
                if ( cachedMentions != null && cachedMentions.Any())
                {
                    try
                    {
                        // Runs two passes over the typed text: cached mentions are filled in, then
                        // the result is converted to markdown. Content keeps the typed text, and
                        // only _contentToSend gets the converted form.
                        _contentToSend = _content.FillCommentWithMentions(cachedMentions).FillCommentWithMentionsAsMarkdown();
                    }
                    catch (Exception)
                    {
                        // On failure the cache is cleared, a warning toast is shown, and
                        // MentionsCleaned lets the view react. The return skips the CanSend
                        // notification and the draft save, and _contentToSend keeps its previous
                        // value.
                        MentionBox.Instance.Reset();
                        var textError = PostStrings.FailedToAddMentions;
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, textError, ToastLength.Long);
                        IsBusy = false;
                        MentionsCleaned?.Invoke(this, new EventArgs());
                        return;
                    }
                }
                else
                {
                    // Without cached mentions, the typed text is sent as is.
                    _contentToSend = _content;
                }
                
                RaisePropertyChanged(() => CanSend);
                // The draft keeps the raw text and the mention list together, so both can be
                // loaded back into the same state.
                _currentUgcDraftModel!.Content = _content;
                _currentUgcDraftModel.UserMentions = cachedMentions;
                // The draft is saved on the thread pool without being awaited, so the setter
                // returns at once.
                _ = Task.Run(async () =>
                {
                    await UgcService.Instance.SaveAutoDraft(_currentUgcDraftModel!);
                });
            }
        }
    }

    public bool UgcModerationEnabled
    {
        get => _ugcModerationEnabled;
        set => SetProperty(ref _ugcModerationEnabled, value);
    }

    /// <summary>
    /// Raised when filling mentions fails and the mention cache has been reset.
    /// </summary>
    public event EventHandler? MentionsCleaned;

    public bool IsTwitterTextVisible
    {
        get => _isTwitterTextVisible;
        set => SetProperty(ref _isTwitterTextVisible, value);
    }

    public bool IsShareSwitchVisible
    {
        get => _isShareSwitchVisible;
        set => SetProperty(ref _isShareSwitchVisible, value);
    }

    public bool ShareAllowed
    {
        get => _shareAllowed;
        set => SetProperty(ref _shareAllowed, value);
    }

    public SuggestChannelsViewModel? SuggestChannelsViewModel
    {
        get => _suggestChannelsViewModel;
        set => SetProperty(ref _suggestChannelsViewModel, value);
    }

    public SuggestCategoriesViewModel? SuggestCategoriesViewModel
    {
        get => _suggestCategoriesViewModel;
        set => SetProperty(ref _suggestCategoriesViewModel, value);
    }

    public Navigation Nav { get; set; }

    #endregion

    #region Methods

    #region Initializers

    private void DoViewDestroy()
    {
        if (SuggestChannelsViewModel is not null)
        {
            SuggestChannelsViewModel.PropertyChanged -= SuggestChannelsViewModelOnPropertyChanged;
        }
    }

    /// <summary>
    /// The order of steps matters. Dates come before the draft, the draft before the suggestion
    /// view models that take it, and the mention cache before Content. Failed-post values come last
    /// so they overwrite draft values. Any exception goes to ManageViewModelException, and the
    /// steps after it are not run.
    /// </summary>
    public async Task InitializeLogic()
    {
        // Runs outside the try below because it catches its own errors.
        ManagePostingOptions();

        try
        {
            BeginDate = DateTime.Now;

            var isUserPostArchivingEnabled =
                await ApplicationContextService.Instance.GetCompanyPrivacyBoolSetting(PrivacySettingNameSdo
                    .IsUserPostArchivingEnabled);
            var postArchivingIdeasPeriod = await ApplicationContextService.Instance.GetCompanyPrivacyIntSetting(PrivacySettingNameSdo
                .UserPostArchivingRetentionPeriod);

            // The end date comes from the retention period only when archiving is on and a period
            // is set. For example, a 30-day period and a start of 10:00 on the 1st give 10:00 on
            // the 31st of a 31-day month. Otherwise MinValue means no end date.
            if (isUserPostArchivingEnabled)
            {
                if (postArchivingIdeasPeriod.HasValue)
                {
                    EndDate = BeginDate.AddDays(postArchivingIdeasPeriod.Value);
                }
                else
                {
                    EndDate = DateTime.MinValue;
                }
            }
            else
            {
                EndDate = DateTime.MinValue;
            }

            var ugcAutoDraft = await UgcService.Instance.LoadAutoDraft();
            // A loaded auto-draft is removed from storage but kept in memory as the current draft,
            // and the Content setter saves it again.
            if (ugcAutoDraft != null)
            {
                await UgcService.Instance.RemoveAutoDraft(false);
            }

            _currentUgcDraftModel = ugcAutoDraft;
            // Without a stored draft, a new empty one is used, so the Content setter has a draft
            // to write to.
            _currentUgcDraftModel ??= new UgcDraftModel();

            var infos = await UserService.Instance.GetCreateContentInfos(CancellationToken);

            // Both suggestion view models receive the same draft instance.
            SuggestChannelsViewModel = new SuggestChannelsViewModel(CreateContentUgcTypeSdo.Idea, _currentUgcDraftModel);
            SuggestCategoriesViewModel = new SuggestCategoriesViewModel(CreateContentUgcTypeSdo.Idea, _currentUgcDraftModel);
            UgcModerationEnabled = infos.UgcModerationEnabled;

            // The subscription lets channel changes update CanSend and the available categories.
            // DoViewDestroy removes it.
            SuggestChannelsViewModel.PropertyChanged += SuggestChannelsViewModelOnPropertyChanged;

            UserProfileImageUrl = EltariaApp.Instance.CurrentUserProfile.User.PhotoUrl;
            UserProfileName = EltariaApp.Instance.CurrentUserProfile.User.DisplayName;
            // The setter reads the mention cache as it stands now, so the draft's mentions are
            // copied into the cache before this assignment.
            if (_currentUgcDraftModel.UserMentions != null)
            {
                MentionBox.Instance.UserMentions = _currentUgcDraftModel.UserMentions;
            }
            // Assignment goes through the setter. A non-null draft text differs from the initial
            // null field, so it builds _contentToSend and saves the draft again. A null text
            // leaves both unchanged.
            Content = _currentUgcDraftModel.Content;

            if (Nav?.FailedUgc != null)
            {
                // The failed post's title replaces the draft text.
                Content = Nav.FailedUgc.Title;
                if (infos != null)
                {
                    // The idea entry is looked up by key among the UGC settings returned by
                    // GetCreateContentInfos.
                    var ugcSettings = infos.UgcSettings?.FirstOrDefault(s => s.Key == CreateContentUgcTypeSdo.Idea).Value;

                    // The handler moves from the old channel view model to a new one built from
                    // the available channels and the failed post's channels. After this, the old
                    // instance no longer notifies this screen.
                    SuggestChannelsViewModel.PropertyChanged -= SuggestChannelsViewModelOnPropertyChanged;
                    SuggestChannelsViewModel = new SuggestChannelsViewModel(ugcSettings.AvailableChannels, Nav.FailedUgc.Channels);
                    SuggestChannelsViewModel.PropertyChanged += SuggestChannelsViewModelOnPropertyChanged;
                }

                // Categories are rebuilt from the failed post's categories instead of the draft.
                SuggestCategoriesViewModel =
                    new SuggestCategoriesViewModel(CreateContentUgcTypeSdo.Idea, Nav.FailedUgc.Categories);

                // Each date is taken from the failed post only when it is present. Otherwise the
                // value computed above stays.
                if (Nav.FailedUgc.PublicationDateStart.HasValue)
                {
                    BeginDate = Nav.FailedUgc.PublicationDateStart.Value;
                }

                if (Nav.FailedUgc.PublicationDateEnd.HasValue)
                {
                    EndDate = Nav.FailedUgc.PublicationDateEnd.Value;
                }
            }
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
        }
    }

    /// <summary>
    /// Forwards the channel picker's CanSend changes to this screen's CanSend. When the channel
    /// selection changes, it passes the selected channel ids to the category view model.
    /// </summary>
    private void SuggestChannelsViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
    {
        if (propertyChangedEventArgs.PropertyName == nameof(SuggestChannelsViewModel.CanSend))
        {
            RaisePropertyChanged(() => CanSend);
        }

        if (propertyChangedEventArgs.PropertyName == nameof(SuggestChannelsViewModel.SelectedChannels))
        {
            SuggestCategoriesViewModel?.UpdateAvailableCategories(SuggestChannelsViewModel.SelectedChannels.Safe().Select(c => c.Id).ToArray());
        }
    }

    /// <summary>
    /// Maps the company's share mode to two flags: whether the share switch is visible, and its
    /// starting value. With no current company, nothing is set. An unlisted mode throws, the catch
    /// hands it to ManageViewModelException, and the flags stay as they were.
    /// </summary>
    protected void ManagePostingOptions()
    {
        try
        {
            if (EltariaApp.Instance?.CurrentCompany is null)
            {
                return;
            }

            switch (EltariaApp.Instance.CurrentCompany.UgcShareMode)
            {
                case DataObject.Company.CopSettings.Enums.UgcShareMode.ShareIsEditableDefaultIsOn:
                    IsShareSwitchVisible = true;
                    ShareAllowed = true;
                    break;
                case DataObject.Company.CopSettings.Enums.UgcShareMode.ShareIsEditableDefaultIsOff:
                    IsShareSwitchVisible = true;
                    ShareAllowed = false;
                    break;
                case DataObject.Company.CopSettings.Enums.UgcShareMode.ShareIsAlwaysOn:
                    IsShareSwitchVisible = false;
                    ShareAllowed = true;
                    break;
                case DataObject.Company.CopSettings.Enums.UgcShareMode.ShareIsAlwaysOff:
                    IsShareSwitchVisible = false;
                    ShareAllowed = false;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // The twitter text is shown exactly when the share switch is.
            IsTwitterTextVisible = IsShareSwitchVisible;
        }
        catch (Exception e)
        {
            ManageViewModelException(e);
        }
    }

    #endregion

    #region Date

    public void DoResetEndDate()
    {
        // The labels show MinValue as an ellipsis, and Submit sends it as a null end date.
        EndDate = DateTime.MinValue;
    }

    public async Task DoShowBeginDateTimePicker()
    {
        // A default result is ignored, so the previous start date stays.
        var date = await UgcHelper.ShowDateTimePickers(BeginDate, BeginDate.TimeOfDay, false);
        if (date != default)
        {
            BeginDate = date;
        }
    }

    public async Task DoShowEndDateTimePicker()
    {
        // When there is no end date, or the end is not after the start, the picker opens 15
        // minutes after the start. For example, a start of 10:00 and an end of MinValue open the
        // picker at 10:15.
        var startDate = EndDate <= BeginDate ? BeginDate.AddMinutes(15d) : EndDate;
        var date = await UgcHelper.ShowDateTimePickers(startDate, startDate.TimeOfDay, false);
        if (date != default)
        {
            EndDate = date;
        }
    }

    #endregion

    #region Submit

    private async Task DoShowNextStep()
    {
        // IsLoading blocks re-entry while moderation or submission is running.
        if (IsLoading)
        {
            return;
        }

        try
        {
            // The posting limit is checked first, and reaching it stops here with a toast.
            if (await UgcService.Instance.IsUgcLimitReachedAsync(CancellationToken))
            {
                UgcHelper.ShowUgcLimitReachedToast(this);
                return;
            }

            // Moderation runs only when it is enabled and the device is connected. Offline, the
            // text goes to Submit without this check.
            if (UgcModerationEnabled && ResilienceService.Instance.IsConnected)
            {
                IsLoading = true;
                // Moderation checks the mention-filled text, not Content.
                var ugcApproved = await ModerationHelper.CheckModerationContent(_contentToSend);
                if (!ugcApproved)
                {
                    // IsLoading is cleared before returning; otherwise Submit, which returns while
                    // IsLoading is set, would refuse the next attempt.
                    IsLoading = false;
                    return;
                }

                IsLoading = false;
            }

            await Submit();
            this.IsBusy(false);
        }
        catch (Exception ex)
        {
            IsLoading = false;
            ManageViewModelException(ex);

            // Both platforms show the same error toast, with a short duration on iOS and a long
            // one elsewhere.
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error,
                    EltariaApiErrorCodeHelper.GetApiErrorCode(ex), ToastLength.Short);
            }
            else
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error,
                    EltariaApiErrorCodeHelper.GetApiErrorCode(ex), ToastLength.Long);
            }
        }
    }

    /// <summary>
    /// Builds the idea from the current fields, wraps it in a publish message, stores and publishes
    /// it, and closes the screen. It returns at once when CanSend is false or a submission is
    /// running.
    /// </summary>
    private async Task Submit()
    {
        if (!CanSend || IsLoading)
        {
            return;
        }

        // If UgcHelper rejects the date pair, a wrong-date toast is shown and nothing is sent.
        if (!UgcHelper.StartAndEndDateValid(BeginDate, EndDate))
        {
            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, Ugc.CoreUgcWrongCreationDate,
                ToastLength.Long);
            return;
        }

        this.IsBusy(true);
        IsLoading = true;

        var cachedMentions = MentionBox.Instance.UserMentions;

        // The draft is updated with the current text and mentions before the message is built.
        _currentUgcDraftModel!.Content = Content;
        _currentUgcDraftModel.UserMentions = cachedMentions;

        var localizedIdeaModel = new LocalizedUserIdeaCreationSdo
        {
            Idea = _contentToSend
        };
        
        // Channel and category ids come from the current selections, and both dates are converted
        // to UTC. An end of MinValue becomes null. Contents holds one localized entry carrying the
        // mention-filled text.
        var userIdeaModel = new UserIdeaCreationSdo
        {
            Discriminator = Eltaria.DataObject.Content.ContentCreationDiscriminatorSdo.UserContent,
            ChannelIds = SuggestChannelsViewModel.SelectedChannels.Safe().Select(c => c.Id).ToArray(),
            CategoryIds = SuggestCategoriesViewModel.SelectedCategories.Safe().Select(c => c.Id).ToArray(),
            PublicationStartDate = BeginDate.ToUniversalTime(),
            PublicationEndDate = EndDate == DateTime.MinValue ? null : EndDate.ToUniversalTime(),
            Contents = new LocalizedUserIdeaCreationSdo[1] {localizedIdeaModel}
        };

        try
        {
            // When a failed post is being reopened, the message carries that post's publish
            // message id.
            var msg = new PublishUgcMessage(GetType(), userIdeaModel, DateTime.Now, UgcPublishType.idea, Nav
                .FailedUgc?.PublishMessage?.MessageId);
            // The auto-draft is removed and the message is stored with SaveUgcPublicationToRetry
            // before it goes to the messenger.
            await UgcService.Instance.RemoveAutoDraft();
            await UgcService.Instance.SaveUgcPublicationToRetry(msg);

            EltariaMvxMessenger.Instance.Publish(msg);

            await NavigationService.Instance.Close(this);

            // After closing, the user is taken to the contents list unless they came from it or
            // from the failed-posts screen.
            if (Nav?.ViewModelFromType != typeof(MyContentsViewModel) &&
                Nav.ViewModelFromType != typeof(FailedUGCsViewModel))
            {
                await NavigationService.Instance.Navigate<MyContentsViewModel>();
            }

            this.IsBusy(false);
            IsLoading = false;
        }
        catch (Exception ex)
        {
            this.IsBusy(false);
            IsLoading = false;
            ManageViewModelException(ex);
            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error,
                EltariaApiErrorCodeHelper.GetApiErrorCode(ex), ToastLength.Long);
        }
    }

    /// <summary>
    /// A back press first goes to the mention box. If the mention box does not handle it, a dialog
    /// asks whether to lose the changes. Only a true result removes the auto-draft and closes;
    /// otherwise the screen stays open and the draft is kept.
    /// </summary>
    public override async Task Close()
    {
        // Use Mention internal logic or close view (use MentionBox Instance)
        var mentionIsactive = MentionBox.Instance.OnBackPressed();
        if (!mentionIsactive)
        {
            var result = await NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel,
                GenericConfirmRemoveViewModel.Navigation, NavigationResults.BoolResult>(
                new GenericConfirmRemoveViewModel.Navigation(
                    Ugc.TxtChangesLostLabel,
                    Ugc.TxtChangesLostConfirmLabel,
                    Ugc.TxtChangesLostCancelLabel,
                    false,
                    true));
            // A null or false result keeps the screen open and the draft stored.
            if (result != null && result.Value)
            {
                await UgcService.Instance.RemoveAutoDraft();
                await base.Close();
            }
        }
    }

    #endregion

    #endregion
}
