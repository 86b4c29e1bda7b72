/*
 * Runs the second step of sharing a link as user content: the user picks channels, categories, a
 * publication window and whether sharing is allowed, and the view model then builds a creation
 * request, publishes it and closes with it as its result. PrepareImpl stores the Navigation bag,
 * and InitializeLogic copies the draft data out of it. InitializeLogic also derives the end date
 * from the company archiving settings and creates the channel and category suggestion view models.
 * When a failed item is passed, its share flag, channels, categories and dates override those
 * values. A PropertyChanged handler on the channel view model keeps CanSend and the available
 * categories in step, and the view lifecycle methods attach or detach it. Submit validates, asks
 * for a bookmark choice, checks the content limit and hands off to SubmitWithImageFromLink.
 */
namespace Eltaria.Mobile.Core.ViewModels.Ugc.Link;

using Client.Services.Content;
using Common;
using Base;
using Channel;
using Services.Context;
using DataObject.PrivacySettings;
using EmbeddedResources;
using Messenging.ShareUgc;
using Services.Notifications;
using Services.Ugc;
using Utils;
using Upload;
using System.Reactive.Linq;
using Bookmarks;
using DataObject.ChannelCategory;
using FailedUGCs;
using Services.Users;
using Services.Navigation;
using Services.Resilience;
using Messenging;
using DataObject.ApiClients;
using DataObject.Content;
using Common.Extensions;
using DataObject.Content.UserContent;
using DataObject.Ugc.Entries;
using DataObject.WebAPI.ApiResponses.User.Content;
using DataObject.WebAPI.ApiRequests.Ugc;
using DataObject.WebAPI.ApiResponses.Jobs;
using Client.Clients.ExceptionHandling;
using Common.Exceptions;
using Common.Log;
using Common.Models.ToastMessaging;
using Diacritics;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using SubViewModels.Wall;

/// <summary>
/// The first type argument is the parameter this view model receives; the second is the
/// PublishUgcMessage it returns to its caller when it closes.
/// </summary>
public class ShareLinkStep2ViewModel : BaseViewModel<ShareLinkStep2ViewModel.Navigation, PublishUgcMessage>
{
    private SuggestChannelsViewModel _suggestChannelsViewModel;
    private SuggestCategoriesViewModel _suggestCategoriesViewModel;
    private bool _isShareSwitchVisible;
    private bool _isShareAllowed;
    private DateTime _beginDate;
    private DateTime _endDate;
    private UgcDraftModel _ugcDraft;
    private string _language;
    private string _content;
    private string _title;
    /// <summary>
    /// Taken from Nav and placed into the published message; its NeedsUpload flag decides whether
    /// medias are prepared before the message is published.
    /// </summary>
    public UploadImageViewModel UploadImageViewModel;

    public override async Task Initialize()
    {
        await InitializeLogic();
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
        DoViewDestroy();
        base.ViewDestroy(viewFinishing);
    }

    public override void ViewDisappeared()
    {
        DoViewDisappeared();
        base.ViewDisappeared();
    }

    public override void ViewAppearing()
    {
        DoViewAppearing();
    }

    public IMvxCommand ResetEndDateCommand => new MvxCommand(ResetEndDate);

    public IMvxAsyncCommand ShowBeginDateTimePickerCommand => new MvxAsyncCommand(ShowBeginDateTimePicker);

    public IMvxAsyncCommand ShowEndDateTimePickerCommand => new MvxAsyncCommand(ShowEndDateTimePicker);

    public IMvxAsyncCommand SubmitCommand => new MvxAsyncCommand(Submit);

    /// <summary>
    /// Both sub view models stay null until InitializeLogic assigns them, so this is false before
    /// initialization; after that it depends on the channel selection and on UgcHelper's date
    /// check.
    /// </summary>
    public bool CanSend => SuggestCategoriesViewModel != null
                           && SuggestChannelsViewModel != null
                           && (SuggestChannelsViewModel.CanSend
                           && UgcHelper.StartAndEndDateValid(BeginDate, EndDate));

    /// <summary>
    /// DateTime.MinValue is the "unset" marker for both dates and is shown as "..."; "g" formats a
    /// short date and time in the current culture.
    /// </summary>
    public string BeginDateLabel => BeginDate != DateTime.MinValue
        ? string.Format(WriteContentStrings.TxtUgcBeginDateLabel, BeginDate.ToString("g"))
        : string.Format(WriteContentStrings.TxtUgcBeginDateLabel, "...");

    public string OnlyBeginDateLabel => BeginDate != DateTime.MinValue ? BeginDate.ToString("g") : "...";

    public string EndDateLabel => EndDate != DateTime.MinValue
        ? string.Format(WriteContentStrings.TxtUgcEndDateLabel, EndDate.ToString("g"))
        : string.Format(WriteContentStrings.TxtUgcEndDateLabel, "...");

    public string OnlyEndDateLabel => EndDate != DateTime.MinValue ? EndDate.ToString("g") : "...";

    public SuggestChannelsViewModel SuggestChannelsViewModel
    {
        get => _suggestChannelsViewModel;
        set => SetProperty(ref _suggestChannelsViewModel, value);
    }

    public SuggestCategoriesViewModel SuggestCategoriesViewModel
    {
        get => _suggestCategoriesViewModel;
        set => SetProperty(ref _suggestCategoriesViewModel, value);
    }

    public bool IsShareSwitchVisible
    {
        get => _isShareSwitchVisible;
        set => SetProperty(ref _isShareSwitchVisible, value);
    }

    public bool IsShareAllowed
    {
        get => _isShareAllowed;
        set => SetProperty(ref _isShareAllowed, value);
    }

    /// <summary>
    /// The dependent labels and CanSend are re-raised on every assignment, because the setter
    /// ignores whether SetProperty saw a change.
    /// </summary>
    public DateTime BeginDate
    {
        get => _beginDate;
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

    /// <summary>
    /// PrepareImpl sets this before Initialize runs, and InitializeLogic reads it without a null
    /// check.
    /// </summary>
    public Navigation Nav { get; set; }

    protected override void PrepareImpl(Navigation parameter)
    {
        Nav = parameter;
    }

    /// <summary>
    /// Carries the draft, its text and language, the image view model, the screen the user came
    /// from and an optional failed item to retry.
    /// </summary>
    public class Navigation
    {
        public Navigation(UgcDraftModel ugcDraft, bool isShareSwitchVisible, string language, UploadImageViewModel uploadImageViewModel, string urlVideo, Type viewModelFromType, string title, string content, FailedUgcItemViewModel failedUgc)
        {
            UgcDraft = ugcDraft;
            IsShareSwitchVisible = isShareSwitchVisible;
            Language = language;
            UploadImageViewModel = uploadImageViewModel;
            UrlVideo = urlVideo;
            ViewModelFromType = viewModelFromType;
            Content = content;
            Title = title;
            FailedUgc = failedUgc;
        }

        public UgcDraftModel UgcDraft { get; set; }

        public bool IsShareSwitchVisible { get; set; }

        public string Language { get; set; }

        public string UrlVideo { get; set; }

        public UploadImageViewModel UploadImageViewModel { get; set; }

        /// <summary>
        /// Submit compares this with BookmarkedPostActionsViewModel to tell the choice screen
        /// whether the flow started from the wall.
        /// </summary>
        public Type ViewModelFromType { get; set; }
        public string Content { get; set; }
        public string Title { get; set; }

        public FailedUgcItemViewModel FailedUgc { get; set; }
    }

    /// <summary>
    /// Order matters: BeginDate must be set before the end date is computed from it, and the sub
    /// view models must exist before the handler is attached.
    /// </summary>
    public async Task InitializeLogic()
    {
        UploadImageViewModel = Nav.UploadImageViewModel;
        _language = Nav.Language;
        _ugcDraft = Nav.UgcDraft;
        _content = Nav.Content;
        _title = Nav.Title;
        IsShareSwitchVisible = Nav.IsShareSwitchVisible;
        IsShareAllowed = Nav.UgcDraft.IsShareAllowed;
        // With archiving enabled and a 30-day retention period, a begin time of 10:00 gives an end
        // date 30 days later at 10:00. If archiving is off or no period is set, the end date is
        // MinValue, meaning no end.
        BeginDate = DateTime.Now;

        var isUserPostArchivingEnabled =
            await ApplicationContextService.Instance.GetCompanyPrivacyBoolSetting(PrivacySettingNameSdo
                .IsUserPostArchivingEnabled);
        var userPostArchivingRetentionPeriod =
            await ApplicationContextService.Instance.GetCompanyPrivacyIntSetting(
                PrivacySettingNameSdo.UserPostArchivingRetentionPeriod);

        if (isUserPostArchivingEnabled)
        {
            if (userPostArchivingRetentionPeriod is not null)
            {
                EndDate = BeginDate.AddDays(userPostArchivingRetentionPeriod.Value);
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

        SuggestChannelsViewModel = new SuggestChannelsViewModel(CreateContentUgcTypeSdo.Eltaria, _ugcDraft);
        SuggestCategoriesViewModel = new SuggestCategoriesViewModel(CreateContentUgcTypeSdo.Eltaria, _ugcDraft);

        // This is raised before the handler is attached, so it reaches bindings but not
        // SuggestChannelsViewModelOnPropertyChanged.
        await SuggestChannelsViewModel.RaisePropertyChanged(() => SuggestChannelsViewModel.SelectedChannels);
        await RaisePropertyChanged(() => CanSend);
        // Outside the browser the handler is attached here; in the browser it is never attached,
        // so channel changes don't update CanSend or the categories.
        if (EltariaApp.Instance.CurrentDevice.Os != DeviceName.Browser)
        {
            SuggestChannelsViewModel.PropertyChanged += SuggestChannelsViewModelOnPropertyChanged;
        }

        // Retrying a failed publication: its stored values replace those just taken from the
        // draft.
        if (Nav.FailedUgc is not null)
        {
            IsShareAllowed = Nav.FailedUgc.CanShare;
            var createContentInfosSdo = await UserService.Instance.GetCreateContentInfos(ct: CancellationToken);
            if (createContentInfosSdo is not null)
            {
                var settings =
                    createContentInfosSdo.UgcSettings
                        ?.FirstOrDefault(s => s.Key == CreateContentUgcTypeSdo.Eltaria).Value;
                // The handler is detached from the old instance before it is replaced, so the old
                // instance no longer raises CanSend or category updates here.
                SuggestChannelsViewModel.PropertyChanged -= SuggestChannelsViewModelOnPropertyChanged;
                SuggestChannelsViewModel = new SuggestChannelsViewModel(settings.AvailableChannels, Nav.FailedUgc.Channels);
                if (EltariaApp.Instance.CurrentDevice.Os != DeviceName.Browser)
                {
                    SuggestChannelsViewModel.PropertyChanged += SuggestChannelsViewModelOnPropertyChanged;
                }
            }
            // Built from the failed item's categories rather than from the draft.
            SuggestCategoriesViewModel = new SuggestCategoriesViewModel(CreateContentUgcTypeSdo.Eltaria, Nav.FailedUgc.Categories);
            // A missing start date keeps the begin time of now. A missing end date resets EndDate
            // to MinValue, which drops any end date derived from the archiving settings.
            if (Nav.FailedUgc.PublicationDateStart is not null)
            {
                BeginDate = (DateTime)Nav.FailedUgc.PublicationDateStart;
            }

            if (Nav.FailedUgc.PublicationDateEnd is not null)
            {
                EndDate = (DateTime)Nav.FailedUgc.PublicationDateEnd;
            }
            else
            {
                EndDate = DateTime.MinValue;
            }
        }
    }
    
    /// <summary>
    /// The null check covers a view destroyed before InitializeLogic has created the channel view
    /// model.
    /// </summary>
    private void DoViewDestroy()
    {
        if (EltariaApp.Instance.CurrentDevice.Os != DeviceName.Browser && SuggestChannelsViewModel is not null)
        {
            SuggestChannelsViewModel.PropertyChanged -= SuggestChannelsViewModelOnPropertyChanged;
        }
    }

    /// <summary>
    /// On iOS the handler is detached whenever the view disappears and is attached again in
    /// DoViewAppearing.
    /// </summary>
    private void DoViewDisappeared()
    {
        if (EltariaApp.Instance.CurrentDevice.IsIos && SuggestChannelsViewModel is not null)
        {
            SuggestChannelsViewModel.PropertyChanged -= SuggestChannelsViewModelOnPropertyChanged;
        }
    }

    private void DoViewAppearing()
    {
        if (EltariaApp.Instance.CurrentDevice.IsIos && SuggestChannelsViewModel is not null)
        {
            SuggestChannelsViewModel.PropertyChanged += SuggestChannelsViewModelOnPropertyChanged;
        }
    }

    /// <summary>
    /// CanSend changes are forwarded to this view model's own CanSend. A selection change passes
    /// the ids of the selected channels to the category view model, so it can update its available
    /// categories.
    /// </summary>
    private void SuggestChannelsViewModelOnPropertyChanged(object sender,
        System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
    {
        if (propertyChangedEventArgs.PropertyName == nameof(SuggestChannelsViewModel.CanSend))
        {
            RaisePropertyChanged(() => CanSend);
        }

        if (propertyChangedEventArgs.PropertyName == nameof(SuggestChannelsViewModel.SelectedChannels))
        {
            SuggestCategoriesViewModel?.UpdateAvailableCategories(SuggestChannelsViewModel.SelectedChannels.Safe()
                .Select(c => c.Id).ToArray());
        }
    }

    /// <summary>
    /// MinValue means no end date; SubmitWithImageFromLink then sends a null end date.
    /// </summary>
    public void ResetEndDate()
    {
        EndDate = DateTime.MinValue;
    }

    public async Task ShowBeginDateTimePicker()
    {
        // A default result leaves BeginDate unchanged.
        var result = await UgcHelper.ShowDateTimePickers(BeginDate, BeginDate.TimeOfDay, false);
        if (result != default)
        {
            BeginDate = result;
        }
    }

    public async Task ShowEndDateTimePicker()
    {
        // The picker opens on EndDate only when it lies after BeginDate; otherwise it opens 15
        // minutes after the begin time. For example, a begin time of 09:00 with no end date opens
        // the picker at 09:15.
        var valuePickerDate = EndDate > BeginDate ? EndDate : BeginDate.AddMinutes(15);
        var result = await UgcHelper.ShowDateTimePickers(valuePickerDate, valuePickerDate.TimeOfDay, false);
        if (result != default)
        {
            EndDate = result;
        }
    }

    private async Task Submit()
    {
        try
        {
            // Ignoring calls while loading stops a second tap from publishing twice.
            if (IsLoading)
            {
                return;
            }

            // Checked again here because the command can run whatever CanSend reports.
            if (!UgcHelper.StartAndEndDateValid(BeginDate, EndDate))
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error,
                    Ugc.CoreUgcWrongCreationDate, MvxMsgToast.ToastLength.Long);
                return;
            }

            IsLoading = true;
            this.IsBusy(true);
            var isBookmarkCreation = false;
            // Cancel is the default when no choice screen is shown, and the limit check below
            // relies on it.
            var bookmarkChoice = new UgcChoiceNavigationResult(UgcChoice.Cancel);
            if (EltariaApp.Instance.CurrentCompanyParameters.IsBookmarkChannelEnabled)
            {
                var isFromWall = Nav.ViewModelFromType == typeof(BookmarkedPostActionsViewModel);
                bookmarkChoice = await NavigationService.Instance
                    .Navigate<UgcChoicePostViewModel, UgcChoicePostViewModel.Navigation,
                        UgcChoiceNavigationResult>(new UgcChoicePostViewModel.Navigation(UgcChoice.Bookmark, isFromWall));
                // Cancelling the choice clears the busy state and leaves the user on this screen.
                if (bookmarkChoice.Value == UgcChoice.Cancel)
                {
                    IsLoading = false;
                    this.IsBusy(false);
                    return;
                }

                isBookmarkCreation = bookmarkChoice.Value == UgcChoice.Bookmark;
            }
            
            // The limit is only checked when connected; offline submissions go straight on.
            if (ResilienceService.Instance.IsConnected)
            {
                if (await UgcService.Instance.IsUgcLimitReachedAsync(ct: CancellationToken))
                {
                    // A publish-now choice, or no choice when the bookmark channel is disabled, is
                    // stopped by the limit; a bookmark choice goes through.
                    if (bookmarkChoice == null || bookmarkChoice.Value == UgcChoice.PublishNow || bookmarkChoice.Value == UgcChoice.Cancel)
                    {
                        UgcHelper.ShowUgcLimitReachedToast(this);
                        IsLoading = false;
                        this.IsBusy(false);
                        return;
                    }
                }
            }

            // The returned message becomes this view model's result when it closes.
            var publishUgcMessage = await SubmitWithImageFromLink(isBookmarkCreation);

            this.IsBusy(false);
            IsLoading = false;
            await NavigationService.Instance.Close(this, publishUgcMessage);
        }
        catch (Exception e)
        {
            this.IsBusy(false);
            IsLoading = false;
            ManageViewModelException(e);
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error,
                    EltariaApiErrorCodeHelper.GetApiErrorCode(e), MvxMsgToast.ToastLength.Short, ToastDestination.Root);
            }
            else
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error,
                    EltariaApiErrorCodeHelper.GetApiErrorCode(e), MvxMsgToast.ToastLength.Long);
            }
        }
    }

    /// <summary>
    /// Builds one localized entry from the stored title, text and language, and builds the creation
    /// request from it.
    /// </summary>
    private async Task<PublishUgcMessage> SubmitWithImageFromLink(bool isBookmarkCreation)
    {
        // A title of 150 characters or more is cut to its first 149 characters: 200 characters
        // become 149, and so do exactly 150; a title of 149 or fewer characters is kept as is.
        var content = _title?.Length >= 150 ? _title?.Substring(0, 149) : _title;
        var localizedContents = new List<LocalizedUserExternalContentCreationSdo>();
        var localizedUserContent = new LocalizedUserExternalContentCreationSdo
        {
            Title = content,
            Content = _content,
            Language = _language
        };
        localizedContents.Add(localizedUserContent);

        // Both dates are converted to UTC, and an unset end date is sent as null.
        var contentCreation = new UserExternalContentCreationSdo
        {
            Discriminator = ContentCreationDiscriminatorSdo.UserContent,
            ChannelIds = SuggestChannelsViewModel?.SelectedChannels.Safe().Select(c => c.Id).ToArray(),
            CategoryIds = SuggestCategoriesViewModel?.SelectedCategories.Safe().Select(c => c.Id).ToArray(),
            PublicationStartDate = BeginDate.ToUniversalTime(),
            PublicationEndDate = EndDate != DateTime.MinValue ? EndDate.ToUniversalTime() : null,
            Contents = localizedContents.ToArray(),
            ContentUrl = _ugcDraft?.Url,
            AllowUsersToShareOnSocialNetwork = IsShareAllowed,
            ShouldBookmark = isBookmarkCreation
        };

        // For a retry, the failed item's message id is passed along; for new content it is null.
        var publishUgcMessage = new PublishUgcMessage(GetType(),
            new List<UploadImageViewModel> { UploadImageViewModel },
            contentCreation, DateTime.Now, UgcPublishType.link, _ugcDraft?.Post, isBookmarkCreation, Nav?.FailedUgc?.PublishMessage?.MessageId);

        // The auto draft is removed and the message saved for retry before anything is published.
        await UgcService.Instance.RemoveAutoDraft(true);
        UgcService.Instance.IsCreatingUGC = true;
        
        await UgcService.Instance.SaveUgcPublicationToRetry(publishUgcMessage);

        // When an upload is needed, the message is published only if media preparation returns
        // true, and onFailed clears IsLoading and cancels tasks. In either case the same message
        // is returned, so Submit closes the screen even when preparation fails.
        if (UploadImageViewModel?.NeedsUpload ?? false)
        {
            Action onFailed = () =>
            {
                IsLoading = false;
                CancelTasks();
            };
            if (await UgcService.Instance.PrepareMediasForUpload(publishUgcMessage, onFailed))
            {
                EltariaMvxMessenger.Instance.Publish(publishUgcMessage, false);
            }
        }
        else
        {
            EltariaMvxMessenger.Instance.Publish(publishUgcMessage, false);
        }

        return publishUgcMessage;
    }
}
