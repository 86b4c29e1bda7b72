/*
 * Second step of writing an article or video: it takes the title, content, images and optional
 * video gathered earlier, lets the user pick channels, categories, a publication window and the
 * share flag, and then hands a publish message to the upload pipeline. PrepareImpl stores the
 * navigation parameter, and Initialize then runs InitializeLogic, which reads it to build the
 * child suggestion view models, the dates and the share state, or restores them from a failed item
 * being retried. CanSend combines the child state with date validity and is re-raised by the date
 * setters and by the channel view model's change handler. DoSubmit asks whether to publish or save
 * a draft, checks the limit, saves a retry copy, prepares media, publishes the message and closes
 * with it as the result. The channel handler is detached on destroy or disappear, depending on
 * platform.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.Content.UserContent;
using Eltaria.DataObject.Content;
using Eltaria.DataObject.PrivacySettings;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.Core.Services.Context;
using Eltaria.Mobile.Core.Services.EditContent;
using Eltaria.Mobile.Core.Services.ITW;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.FailedUGCs;
using Eltaria.Mobile.Core.ViewModels.Ugc.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.Ugc.RightsCards;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Ugc.Article
{
    /// <summary>
    /// The PublishUgcMessage type argument is the close result; DoSubmit passes its message to
    /// Close.
    /// </summary>
    public class WriteContentStep2ViewModel : BaseViewModel<WriteContentStep2ViewModel.Navigation, PublishUgcMessage>
    {
        /// <summary>
        /// Title and body copied from Nav in InitializeLogic and sent unchanged as the single
        /// localized content on submit.
        /// </summary>
        private string _title;
        private string _content;
        private IEnumerable<UploadImageViewModel> _imageFiles;
        /// <summary>
        /// Auto draft loaded during initialization, or a new empty one when none exists; it seeds
        /// both suggestion view models and supplies the video spoken language.
        /// </summary>
        private UgcDraftModel _currentUgcDraftModel;

        private SuggestChannelsViewModel _suggestChannelsViewModel;
        private SuggestCategoriesViewModel _suggestCategoriesViewModel;
        private bool _isShareSwitchVisible;
        private bool _isShareAllowed;
        private bool _showShareDisabledInfos;
        private string _shareDisabledInfos;

        /// <summary>
        /// DateTime.MinValue marks an unset date; for the end date it means no end, sent as null on
        /// submit.
        /// </summary>
        private DateTime _beginDate;
        private DateTime _endDate;

        /// <summary>
        /// Set in PrepareImpl; InitializeLogic dereferences it, so it must be assigned before
        /// Initialize runs.
        /// </summary>
        public Navigation Nav { get; set; }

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
            DoViewDestroy(viewFinishing);
            base.ViewDestroy(viewFinishing);
        }

        public override void ViewDisappearing()
        {
            DoViewDisappearing();
            base.ViewDisappearing();
        }

        /// <summary>
        /// Each getter builds a new command instance on every read.
        /// </summary>
        public IMvxAsyncCommand SubmitCommand => new MvxAsyncCommand(DoSubmit);
        public IMvxAsyncCommand ShowBeginDateTimePickerCommand => new MvxAsyncCommand(DoShowBeginDateTimePicker);
        public IMvxAsyncCommand ShowEndDateTimePickerCommand => new MvxAsyncCommand(DoShowEndDateTimePicker);
        public IMvxCommand ResetEndDateCommand => new MvxCommand(DoResetEndDate);

        /// <summary>
        /// False until InitializeLogic has created both child view models, so the send button stays
        /// off while they load.
        /// </summary>
        public bool CanSend => SuggestCategoriesViewModel != null &&
                               SuggestChannelsViewModel != null &&
                               SuggestChannelsViewModel.CanSend &&
                               UgcHelper.StartAndEndDateValid(BeginDate, EndDate);

        /// <summary>
        /// MinValue shows "..." instead of a date; otherwise the date uses the culture's short
        /// general "g" format.
        /// </summary>
        public string BeginDateLabel =>
            BeginDate != DateTime.MinValue
                ? String.Format(WriteContentStrings.TxtUgcBeginDateLabel, BeginDate.ToString("g"))
                : String.Format(WriteContentStrings.TxtUgcBeginDateLabel, "...");

        public string OnlyBeginDateLabel =>
            BeginDate != DateTime.MinValue ? BeginDate.ToString("g") : "...";

        public string EndDateLabel =>
            EndDate != DateTime.MinValue
                ? String.Format(WriteContentStrings.TxtUgcEndDateLabel, EndDate.ToString("g"))
                : String.Format(WriteContentStrings.TxtUgcEndDateLabel, "...");

        public string OnlyEndDateLabel =>
            EndDate != DateTime.MinValue ? EndDate.ToString("g") : "...";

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

        /// <summary>
        /// Unlike the SetProperty setters, this raises a change on every assignment, even with an
        /// unchanged value.
        /// </summary>
        public bool IsShareAllowed
        {
            get => _isShareAllowed;
            set
            {
                _isShareAllowed = value;
                RaisePropertyChanged(() => IsShareAllowed);
            }
        }

        public bool ShowShareDisabledInfos
        {
            get => _showShareDisabledInfos;
            set
            {
                _showShareDisabledInfos = value;
                RaisePropertyChanged(() => ShowShareDisabledInfos);
            }
        }

        public string ShareDisabledInfos
        {
            get => _shareDisabledInfos;
            set => SetProperty(ref _shareDisabledInfos, value);
        }
        

        public DateTime BeginDate
        {
            get => _beginDate;
            set
            {
                // Labels and CanSend depend on this date, so their notifications are raised on
                // each assignment.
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
        /// On Android the channel handler is detached when the finishing view is destroyed, not on
        /// a rotation, where the view model lives on. On iOS the same happens when it disappears.
        /// </summary>
        private void DoViewDestroy(bool viewFinishing)
        {
            // Only a finishing view detaches the handler, since a rotation keeps this view model
            // and its subscription in use.
            if (viewFinishing && EltariaApp.Instance.CurrentDevice.IsDroid)
                if (SuggestChannelsViewModel != null && SuggestCategoriesViewModel != null)
                    SuggestChannelsViewModel.PropertyChanged -= SuggestChannelsViewModelOnPropertyChanged;
        }

        private void DoViewDisappearing()
        {
            if (EltariaApp.Instance.CurrentDevice.IsIos)
                if (SuggestChannelsViewModel != null && SuggestCategoriesViewModel != null)
                    SuggestChannelsViewModel.PropertyChanged -= SuggestChannelsViewModelOnPropertyChanged;
        }

        public async Task InitializeLogic()
        {
            _imageFiles = Nav.ImageFiles;
            IsShareSwitchVisible = Nav.IsShareSwitchVisible;
            IsShareAllowed = Nav.IsShareAllowed;
            // For video, the available providers decide sharing: with both, the Nav switch
            // visibility stays; with only a public one, sharing is forced on and the switch
            // hidden; with only a private one, it is forced off; with neither, the Nav values set
            // above remain.
            if (Nav.VideoViewModel != null)
            {
                if (Nav.CreationContext.HasPublicVideoProvider && Nav.CreationContext.HasPrivateVideoProvider)
                {
                    IsShareSwitchVisible = Nav.IsShareSwitchVisible;
                }
                else if(Nav.CreationContext.HasPublicVideoProvider)
                {
                    IsShareSwitchVisible = false;
                    IsShareAllowed = true;
                    ShowShareDisabledInfos = true;
                    ShareDisabledInfos = EmbeddedResources.Ugc.TxtPublicProviderOnlyLabel;
                }
                else if(Nav.CreationContext.HasPrivateVideoProvider)
                {
                    IsShareSwitchVisible = false;
                    IsShareAllowed = false;
                    ShowShareDisabledInfos = true;
                    ShareDisabledInfos = EmbeddedResources.Ugc.TxtPrivateProviderOnlyLabel;
                }
                
            }

            // A found auto draft is kept in memory but removed from storage, so it is consumed by
            // this step.
            _currentUgcDraftModel = await UgcService.Instance.LoadAutoDraft();
            if (_currentUgcDraftModel != null)
                await UgcService.Instance.RemoveAutoDraft(false);

            if (_currentUgcDraftModel == null)
                _currentUgcDraftModel = new UgcDraftModel();

            _title = Nav.Title;
            _content = Nav.Content;

            // With the end-date feature on and a day count set, the end is that many days after
            // now, e.g. 30 days turns Monday 10:00 into 10:00 thirty days later; otherwise the end
            // is MinValue, meaning none.
            BeginDate = DateTime.Now;
            var isEndDateFeatureOn = await ApplicationContextService.Instance.GetCompanyPrivacyBoolSetting(PrivacySettingNameSdo.EditingPublicationAllowed);
            var nbDays = await ApplicationContextService.Instance.GetCompanyPrivacyIntSetting(PrivacySettingNameSdo.DefaultEditingAllowedDaysCount);
            if (isEndDateFeatureOn)
            {
                EndDate = nbDays.HasValue ? BeginDate.AddDays(nbDays.Value) : DateTime.MinValue;
            }
            else
            {
                EndDate = DateTime.MinValue;
            }

            // Presence of a video decides whether suggestions and settings are looked up for Video
            // or Article.
            var type = Nav.VideoViewModel == null ? CreateContentUgcTypeSdo.Article : CreateContentUgcTypeSdo.Video;
            SuggestChannelsViewModel = new SuggestChannelsViewModel(type, _currentUgcDraftModel);
            SuggestCategoriesViewModel = new SuggestCategoriesViewModel(type, _currentUgcDraftModel);

            // Subscribing before the two raises makes the handler run at once: the
            // SelectedChannels raise narrows categories to the preselected channels, and the
            // CanSend raise refreshes this view model's CanSend.
            SuggestChannelsViewModel.PropertyChanged += SuggestChannelsViewModelOnPropertyChanged;
            await SuggestChannelsViewModel.RaisePropertyChanged(() => SuggestChannelsViewModel.SelectedChannels);
            await SuggestChannelsViewModel.RaisePropertyChanged(() => SuggestChannelsViewModel.CanSend);

            // Retrying a failed item overrides the defaults with its share flag, channels,
            // categories and dates.
            if (Nav.FailedUgc != null)
            {
                IsShareAllowed = Nav.FailedUgc.CanShare;
                // When UgcSettings is null or has no entry for the type, this yields null and the
                // channel view model built from the draft stays.
                var ugcSettings = Nav.CreationContext.UgcSettings?.FirstOrDefault(s => s.Key == type).Value;
                if (ugcSettings != null)
                {
                    // The handler is moved from the old channel view model to its replacement so
                    // the discarded instance no longer forwards changes here.
                    var channels = new ObservableCollection<ChannelSdo>(ugcSettings?.AvailableChannels.Safe().OrderBy(ch => ch.Name));
                    SuggestChannelsViewModel.PropertyChanged -= SuggestChannelsViewModelOnPropertyChanged;
                    SuggestChannelsViewModel = new SuggestChannelsViewModel(channels, Nav.FailedUgc.Channels);
                    SuggestChannelsViewModel.PropertyChanged += SuggestChannelsViewModelOnPropertyChanged;
                }

                // Categories are rebuilt from the failed item even when no settings exist for the
                // type.
                SuggestCategoriesViewModel = new SuggestCategoriesViewModel(type, Nav.FailedUgc.Categories);

                if (Nav.FailedUgc.PublicationDateStart.HasValue)
                    BeginDate = Nav.FailedUgc.PublicationDateStart.Value;

                // A missing end on the failed item clears any default end computed from the
                // company settings.
                if (Nav.FailedUgc.PublicationDateEnd.HasValue)
                    EndDate = Nav.FailedUgc.PublicationDateEnd.Value;
                else
                    EndDate = DateTime.MinValue;
                
            }

            // Both children and the dates are final now, so the view is told to recompute CanSend
            // once more.
            await RaisePropertyChanged(() => CanSend);
        }

        /// <summary>
        /// Forwards the channel view model's CanSend, and on a channel selection change limits the
        /// available categories to those for the selected channel ids.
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
                SuggestCategoriesViewModel?.UpdateAvailableCategories(SuggestChannelsViewModel.SelectedChannels
                    .Safe()
                    .Select(c => c.Id)
                    .ToArray());
            }
        }

        private async Task DoSubmit()
        {
            try
            {
                // Guards against a second submit while one is in progress.
                if (IsLoading)
                    return;

                // Checked again here because the command can run even when the bound CanSend is
                // false.
                if (!UgcHelper.StartAndEndDateValid(BeginDate, EndDate))
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, EmbeddedResources.Ugc.CoreUgcWrongCreationDate);
                    return;
                }

                IsLoading = true;

                // Only Cancel aborts; Draft saves as a draft, and any other choice publishes.
                var choice = await NavigationService.Instance.Navigate<UgcChoicePostViewModel, UgcChoicePostViewModel.Navigation, UgcChoiceNavigationResult>(new UgcChoicePostViewModel.Navigation(UgcChoice.Draft, false));
                if (choice.Value == UgcChoice.Cancel)
                {
                    IsLoading = false;
                    return;
                }

                var isDraft = choice.Value == UgcChoice.Draft;

                var created = new List<LocalizedUserPhotoVideoContentCreationSdo>();
                var create = new LocalizedUserPhotoVideoContentCreationSdo
                {
                    Title = _title,
                    Content = _content
                };
                created.Add(create);

                // Dates go to the server in UTC, and an unset end date becomes null.
                var creation = new UserPhotoVideoContentCreationSdo
                {
                    Discriminator = ContentCreationDiscriminatorSdo.UserContent,
                    ChannelIds = SuggestChannelsViewModel.SelectedChannels
                        .Safe()
                        .Select(c => c.Id)
                        .ToArray(),
                    CategoryIds = SuggestCategoriesViewModel.SelectedCategories.Safe().Select(c => c.Id).ToArray(),
                    PublicationStartDate = BeginDate.ToUniversalTime(),
                    PublicationEndDate = EndDate!=DateTime.MinValue ? EndDate.ToUniversalTime() : null,
                    Contents = created.ToArray(),
                    AllowUsersToShareOnSocialNetwork = IsShareAllowed,
                    VideoSpokenLanguage = _currentUgcDraftModel.VideoLanguage?.ShortId,
                    ShouldSaveAsDraft = isDraft
                };

                // When retrying, the failed item's earlier message id is passed; otherwise it is
                // null.
                var publishMessage = new PublishUgcMessage(GetType(),
                    _imageFiles,
                    Nav.VideoViewModel,
                    creation,
                    DateTime.Now,
                    UgcPublishType.media,
                    Nav.FailedUgc?.PublishMessage?.MessageId);


                // The limit is only checked while online; offline submissions skip it.
                if (ResilienceService.Instance.IsConnected)
                {
                    if (await UgcService.Instance.IsUgcLimitReachedAsync(CancellationToken))
                    {
                        UgcHelper.ShowUgcLimitReachedToast(this);
                        IsLoading = false;
                        return;
                    }
                }

                // Handed to media preparation as the failure callback, which ends loading and
                // cancels running tasks.
                void FailedAction()
                {
                    IsLoading = false;
                    CancelTasks();
                }

                // The auto draft is removed only after the limit check passed, so an aborted
                // submit keeps it.
                await UgcService.Instance.RemoveAutoDraft();

                // Retry copy is saved before upload so a failed upload can be sent again later.
                UgcService.Instance.IsCreatingUGC = true;

                //save ugc as retry before upload
                await UgcService.Instance.SaveUgcPublicationToRetry(publishMessage);

                // The message is published only when media preparation reports success; the view
                // model closes either way with the message as result.
                if (await UgcService.Instance.PrepareMediasForUpload(publishMessage, FailedAction))
                {
                    EltariaMvxMessenger.Instance.Publish(publishMessage);
                }

                // close the current VM
                await NavigationService.Instance.Close(this, publishMessage);
                IsLoading = false;

            }
            catch (Exception ex)
            {
                // Any exception ends loading so the submit command can be used again.
                IsLoading = false;
                ManageViewModelException(ex);
            }
        }

        private async Task DoShowBeginDateTimePicker()
        {
            try
            {
                var begin = BeginDate;
                var newBeginDate = await UgcHelper.ShowDateTimePickers(begin,  BeginDate.TimeOfDay, false);

                // MinValue from the picker is treated as a dismissal and keeps the current begin
                // date.
                if (newBeginDate != DateTime.MinValue)
                {
                    BeginDate = newBeginDate;
                }
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        private async Task DoShowEndDateTimePicker()
        {
            try
            {
                // Seeds the picker with the end date when it is after the begin date, else begin
                // plus 15 minutes; e.g. begin 14:00 with no end opens at 14:15.
                var end = EndDate > BeginDate ? EndDate : BeginDate.AddMinutes(15);
                var newEndDate = await UgcHelper.ShowDateTimePickers(end, end.TimeOfDay, false);

                if (newEndDate != DateTime.MinValue)
                {
                    EndDate = newEndDate;
                }
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        private void DoResetEndDate()
        {
            // Clears the end date, which the labels show as "..." and submit sends as null.
            EndDate = DateTime.MinValue;
        }

        /// <summary>
        /// Parameter passed in from the previous step; its values are read by InitializeLogic and
        /// DoSubmit.
        /// </summary>
        public class Navigation
        {
            public Navigation(IEnumerable<UploadImageViewModel> imageFiles, bool isShareSwitchVisible, bool isShareAllowed, Type viewModelFromType, UploadVideoViewModel videoViewModel, string title, string content, CreateContentInfosSdo context, FailedUgcItemViewModel failedUgc)
            {
                ImageFiles = imageFiles;
                IsShareSwitchVisible = isShareSwitchVisible;
                IsShareAllowed = isShareAllowed;
                ViewModelFromType = viewModelFromType;
                VideoViewModel = videoViewModel;
                Content = content;
                Title = title;
                CreationContext = context;
                FailedUgc = failedUgc;
            }

            public IEnumerable<UploadImageViewModel> ImageFiles { get; set; }
            public bool IsShareSwitchVisible { get; set; }
            public FailedUgcItemViewModel FailedUgc { get; set; }
            public bool IsShareAllowed { get; set; }
            public Type ViewModelFromType { get; set; }
            public UploadVideoViewModel VideoViewModel { get; set; }
            public string Content { get; set; }
            public string Title { get; set; }
            public CreateContentInfosSdo CreationContext { get; set; }
        }
    }
}
