/*
 * Backs a screen for composing a Facebook post on one of the user's company pages. The post has
 * comment text, up to 15 gallery images and an optional link preview, and is published now or
 * scheduled. Initialize subscribes to the shared gallery client and link preview box, creates the
 * image list and upload task list, then loads either an existing post (edit mode) or the profile's
 * pages. Chosen images start uploading at once, and IsUploadInProgress blocks sending until they
 * finish. DoShowNextSteps asks the user to share now or schedule, then Submit finalizes new media
 * and sends a UserPublishingPostSdo. On success the screen closes with a MyContentPostResult, and
 * the event subscriptions are removed when the view is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.UserPublishing;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Media;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.UserInfos;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Polly;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.DataObject.CompanyPage;
using Eltaria.DataObject.Extensions;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Notifications;
using Eltaria.DataObject.Social;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.UserPublishing;
using Eltaria.Mobile.Client.Plugin.Rest;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Framework;
using Eltaria.Mobile.Common.Models.Share;
using Eltaria.Mobile.Common.Models.SocialNetworks;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Models.Upload;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Image;
using Eltaria.Mobile.Core.Models.Navigation.PostLinks;
using Eltaria.Mobile.Core.MvvmCrossElements.Attributes;
using Eltaria.Mobile.Core.MvvmCrossElements.Navigation;
using Eltaria.Mobile.Core.Services.Medias;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Navigation.Events.Publisher;
using static Eltaria.Mobile.Core.Services.Navigation.NavigationResults;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.ReloadingPosts;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.SocialNetworks;
using Eltaria.Mobile.Core.Services.UserPublishing;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.CompanyPage;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels.Extensions;
using Eltaria.Mobile.Core.ViewModels.SocialNetworks;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.Core.ViewModels.Upload.Loaders;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.EmbeddedResources.Extensions;
using Eltaria.Mobile.EmbeddedResources.Style.Typographies;
using Eltaria.Mobile.Logger;
using Eltaria.Mobile.Utils;
using Eltaria.Signal.Services;
using Eltaria.Signal.Services.Interfaces;
using Color = Eltaria.Mobile.Common.Extensions.Color;
using LinkPreviewBoxControl = Eltaria.Mobile.Core.Controls.LinkPreviewBox.LinkPreviewBox;

namespace Eltaria.Mobile.Core.ViewModels.UserPublishing.Details
{
    /// <summary>
    /// Takes a Navigation parameter and, when it closes after a successful submit, returns either a
    /// published result or a scheduled-date-changed result; each carries the edited post id in edit
    /// mode and Guid.Empty for a new post.
    /// </summary>
    public class FacebookPublishingViewModel : BaseViewModel<FacebookPublishingViewModel.Navigation, MyContentPostResult>,
        ICancelImagePickingViewModel
    {
        /// <summary>
        /// Parameter stored by PrepareImpl. IsEditMode makes initialization load the post with
        /// PostId. It also makes submission reuse the loaded PostId and ContentId instead of
        /// generating new Guids.
        /// </summary>
        public class Navigation
        {
            public Navigation(bool isEditMode, Guid postId)
            {
                IsEditMode = isEditMode;
                PostId = postId;
            }

            public bool IsEditMode { get; }
            public Guid PostId { get; }
        }

        private bool _isInitializing;

        private bool _isPreviewVisible;

        /// <summary>
        /// Facebook pages other than the user's own account, filled by whichever initializer runs.
        /// </summary>
        private List<CompanyPageViewModel> _facebookPages;

        /// <summary>
        /// Shared across gallery selections, so a batch chosen while an earlier one is still
        /// uploading also awaits the earlier tasks. Completed tasks are pruned after each wait.
        /// </summary>
        private List<Task> _uploadTasks;

        /// <summary>
        /// InitializeLogic reads Nav?.IsEditMode, so PrepareImpl must have stored the parameter
        /// first; a null Nav falls back to a new post.
        /// </summary>
        public override Task Initialize()
        {
            return InitializeLogic();
        }

        /// <summary>
        /// DoViewDestroy detaches this instance's handlers from the gallery client and the link
        /// preview box, which are shared instances that would otherwise keep calling into this view
        /// model.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            DoViewDestroy();
        }

        private bool _isUploadInProgress;

        /// <summary>
        /// Each property access builds a new command wrapping one of the private Do* handlers
        /// below.
        /// </summary>
        public IMvxCommand AddImageCommand => new MvxCommand(DoAddImage);
        public IMvxCommand<UploadImageViewModel> RemoveImageCommand => new MvxCommand<UploadImageViewModel>(DoRemoveImage);
        public IMvxCommand RemovePreviewCommand => new MvxCommand(DoRemovePreview);
        public IMvxAsyncCommand ShowNextStepsCommand => new MvxAsyncCommand(DoShowNextSteps);
        public IMvxAsyncCommand ShowFacebookUserPagesCommand => new MvxAsyncCommand(DoShowFacebookUserPages);
        public IMvxCommand<CompanyPageViewModel> SetFacebookUserPageCommand => new MvxCommand<CompanyPageViewModel>(DoSetFacebookUserPage);

        /// <summary>
        /// Needs non-blank comment text and no running upload, so images or a link alone don't
        /// enable sending. It has no setter, so the Comment and IsUploadInProgress setters raise
        /// its change notification.
        /// </summary>
        public bool CanSend => !IsUploadInProgress && !string.IsNullOrWhiteSpace(Comment);
        public bool ImageListVisible => ImageFiles != null && ImageFiles.Any();

        /// <summary>
        /// The 15-image cap is the same number passed to the images-were-cut toast. In-place Add
        /// and Remove on ImageFiles don't notify this property, so those call sites raise it
        /// themselves.
        /// </summary>
        public bool ShouldDisplayAddPictureButton => ImageFiles.Safe().Count < 15;
        public bool IsInitializing
        {
            get { return _isInitializing; }
            set
            {
                _isInitializing = value;
                RaisePropertyChanged(() => IsInitializing);
            }
        }
        public bool IsPreviewVisible
        {
            get { return _isPreviewVisible; }
            private set
            {
                _isPreviewVisible = value;
                RaisePropertyChanged(() => IsPreviewVisible);
            }
        }

        public List<CompanyPageViewModel> FacebookPages
        {
            get { return _facebookPages; }
            private set
            {
                _facebookPages = value;
                RaisePropertyChanged(() => FacebookPages);
            }
        }

        /// <summary>
        /// Also raises CanSend, since CanSend depends on this flag.
        /// </summary>
        public bool IsUploadInProgress
        {
            get { return _isUploadInProgress; }
            private set
            {
                _isUploadInProgress = value;
                RaisePropertyChanged(() => IsUploadInProgress);
                RaisePropertyChanged(() => CanSend);
            }
        }

        private PostSharePreviewViewModel _previewViewModel;
        public PostSharePreviewViewModel PreviewViewModel
        {
            get { return _previewViewModel; }
            private set
            {
                _previewViewModel = value;
                RaisePropertyChanged(() => PreviewViewModel);
            }
        }

        private PostSharePreview _preview;
        /// <summary>
        /// Setting this also rebuilds PreviewViewModel from the preview's image URL, title and
        /// description, which is what submission reads the preview fields from.
        /// </summary>
        public PostSharePreview Preview
        {
            get { return _preview; }
            private set
            {
                _preview = value;
                PreviewViewModel = new PostSharePreviewViewModel(
                    _preview.ImageUrl,
                    _preview.Title,
                    _preview.Description);
                RaisePropertyChanged(() => Preview);
            }
        }

        /// <summary>
        /// Id of the target page, sent as TargetUserAccount when the post is submitted.
        /// </summary>
        private string _companyPageId;
        public string CompanyPageId
        {
            get { return _companyPageId; }
            private set
            {
                _companyPageId = value;
                RaisePropertyChanged(() => CompanyPageId);
            }
        }

        private string _userPicture;
        public string UserPicture
        {
            get { return _userPicture; }
            private set
            {
                _userPicture = value;
                RaisePropertyChanged(() => UserPicture);
            }
        }

        private string _username;
        public string Username
        {
            get { return _username; }
            private set
            {
                _username = value;
                RaisePropertyChanged(() => Username);
            }
        }

        /// <summary>
        /// Only ever set to true, and only when there are two or more pages besides the user's own
        /// account.
        /// </summary>
        private bool _hasMultiplePages;
        public bool HasMultiplePages
        {
            get { return _hasMultiplePages; }
            private set
            {
                _hasMultiplePages = value;
                RaisePropertyChanged(() => HasMultiplePages);
            }
        }

        private ObservableCollection<UploadImageViewModel> _imageFiles;
        /// <summary>
        /// Replacing the whole collection raises the derived ImageListVisible and
        /// ShouldDisplayAddPictureButton. Changes made inside the collection don't pass through
        /// here.
        /// </summary>
        public ObservableCollection<UploadImageViewModel> ImageFiles
        {
            get { return _imageFiles; }
            private set
            {
                _imageFiles = value;
                RaisePropertyChanged(() => ImageListVisible);
                RaisePropertyChanged(() => ImageFiles);
                RaisePropertyChanged(() => ShouldDisplayAddPictureButton);
            }
        }

        /// <summary>
        /// Link URL from the preview box or from the edited post. DoRemovePreview sets it to empty,
        /// and it is sent as is on submission.
        /// </summary>
        private string _submittedUrl;
        public string SubmittedUrl
        {
            get { return _submittedUrl; }
            private set
            {
                _submittedUrl = value;
                RaisePropertyChanged(() => SubmittedUrl);
            }
        }

        private string _comment;
        public string Comment
        {
            get
            {
                return _comment;
            }
            set
            {
                _comment = value;
                RaisePropertyChanged(() => Comment);
                RaisePropertyChanged(() => CanSend);
            }
        }
        /// <summary>
        /// Held in local time. Edit mode loads it with ToLocalTime, and ScheduleShare converts it
        /// back with ToUniversalTime.
        /// </summary>
        private DateTime? _scheduledDate;
        public DateTime? ScheduledDate
        {
            get { return _scheduledDate; }
            set
            {
                _scheduledDate = value;
                RaisePropertyChanged(() => ScheduledDate);
            }
        }

        private bool _isSubmitting;
        public bool IsSubmitting
        {
            get { return _isSubmitting; }
            set
            {
                _isSubmitting = value;
                RaisePropertyChanged(() => IsSubmitting);
            }
        }

        /// <summary>
        /// Set true only after a successful publish or schedule, just before the screen closes.
        /// </summary>
        private bool _didSubmit;
        public bool DidSubmit
        {
            get { return _didSubmit; }
            set
            {
                _didSubmit = value;
                RaisePropertyChanged(() => DidSubmit);
            }
        }

        /// <summary>
        /// Only used in edit mode, where it is loaded from the edited post and sent back as PotId.
        /// New posts get a fresh Guid at submission instead.
        /// </summary>
        private Guid _postId;
        public Guid PostId
        {
            get { return _postId; }
            set
            {
                _postId = value;
                RaisePropertyChanged(() => PostId);
            }
        }

        private Guid _contentId;
        public Guid ContentId
        {
            get { return _contentId; }
            set
            {
                _contentId = value;
                RaisePropertyChanged(() => ContentId);
            }
        }

        private void DoAddImage()
        {
            // Only opens the gallery. The chosen media arrive later through the
            // MediasChosenFromGallery event, which ImageGalleryClientOnMediasChosenFromGallery
            // handles.
            XService.Instance.ImageGalleryClient.ShowImageGallery(typeof(FacebookPublishingViewModel));
        }

        /// <summary>
        /// An image that is still loading is not removed. On iOS the asset is also deselected in
        /// the native picker, keeping the picker's selection in line with ImageFiles.
        /// </summary>
        private void DoRemoveImage(UploadImageViewModel imageViewModel)
        {
            if (!imageViewModel.IsLoading)
            {
                ImageFiles.Remove(imageViewModel);

                // Remove on the collection doesn't notify this derived property, so it is raised
                // here.
                RaisePropertyChanged(() => ShouldDisplayAddPictureButton);

                if (EltariaApp.Instance.CurrentDevice.IsIos)
                {
                    XService.Instance.ImageGalleryClient.DeselectAsset(imageViewModel.MediaInfos.Filename);
                }
            }
            // Runs even when removal was skipped. Once the list is empty, the link preview search
            // that adding images switched off is turned back on.
            if (ImageFiles.Count == 0)
            {
                //reactivate link searching if there are no pics
                LinkPreviewBoxControl.Instance.ActivateSearchingPreview();
            }
        }

        /// <summary>
        /// Clears both the shared control's preview and this model's copy. With PreviewViewModel
        /// null, the preview fields are sent as null and the URL as empty.
        /// </summary>
        private void DoRemovePreview()
        {
            LinkPreviewBoxControl.Instance.RemovePreview();
            IsPreviewVisible = false;
            PreviewViewModel = null;
            SubmittedUrl = string.Empty;
        }

        /// <summary>
        /// The next-steps screen returns Cancel, ShareNow, or any other value, which is treated as
        /// scheduling. Scheduling asks for a date and then a time, and dismissing either picker
        /// ends the flow without submitting.
        /// </summary>
        private async Task DoShowNextSteps()
        {
            try
            {
                NextStepNavigationResult nextStepNavigationResult = await NavigationService.Instance.Navigate<UserPublishingNextStepsViewModel, NextStepNavigationResult>();
                switch (nextStepNavigationResult.Value)
                {
                    case NextStepType.Cancel:
                        return;
                    case NextStepType.ShareNow:
                        IsSubmitting = true;
                        await Submit();
                        break;
                    default:
                    {
                        // The pickers start from the existing schedule if there is one, otherwise
                        // from today and now plus 15 minutes. At 23:50 with no schedule, the time
                        // picker opens at 00:05 while the date stays today, because only TimeOfDay
                        // is taken.
                        var currentDateTime = ScheduledDate ?? DateTime.Now;
                        var currentTimeSpan = ScheduledDate?.TimeOfDay ?? DateTime.Now.AddMinutes(15).TimeOfDay;

                        DateTimeResult dateTimeResult =
                            await NavigationService.Instance.Navigate<NewDatePickerViewModel, NewDatePickerViewModel.Navigation, DateTimeResult>(
                                new NewDatePickerViewModel.Navigation
                                {
                                    InitialDate = currentDateTime.Date
                                });

                        // A null result makes the left side null, which equals the nullable
                        // default, so dismissing the date picker clears IsSubmitting and stops.
                        if (dateTimeResult?.Value == default)
                        {
                            IsSubmitting = false;
                            return;
                        }

                        TimeSpanResult timeSpanResult =
                            await NavigationService.Instance.Navigate<NewTimePickerViewModel, NewTimePickerViewModel.Navigation, TimeSpanResult>(
                                new NewTimePickerViewModel.Navigation
                                {
                                    InitialTime = currentTimeSpan
                                });
                        // A null time result means the time picker was dismissed.
                        if (timeSpanResult == null)
                        {
                            IsSubmitting = false;
                            return;
                        }

                        var date = dateTimeResult.Value;
                        var time = timeSpanResult.Value;

                        // Builds a DateTime of Kind Unspecified from the chosen date and time;
                        // ToUniversalTime in ScheduleShare treats that kind as local. For example,
                        // 2 March with 09:30:00 gives 2 March 09:30:00 local.
                        ScheduledDate = new DateTime(date.Year, date.Month, date.Day, time.Hours, time.Minutes, time.Seconds);
                        IsSubmitting = true;
                        await Submit(true);
                        break;
                    }
                }
                // Reached after either submit path returns, including a failed submission, so the
                // flag is always cleared there.
                IsSubmitting = false;
            }
            catch (Exception ex)
            {
                // Clears the busy overlay that Submit may have turned on before the exception.
                this.IsBusy(false);
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Opens the page chooser for Facebook. A null result (chooser dismissed) keeps the current
        /// target page.
        /// </summary>
        private async Task DoShowFacebookUserPages()
        {
            CompanyPageViewModel facebookPage = await NavigationService.Instance.Navigate<CompanyPagesChooserViewModel, CompanyPagesChooserViewModel.Navigation, CompanyPageViewModel>(
                new CompanyPagesChooserViewModel.Navigation(SocialNetworkNameSdo.facebook, true));

            if (facebookPage != null)
            {
                UserPicture = facebookPage.CompanyPage.AccountPictureUrl;
                Username = facebookPage.CompanyPage.Text;
                CompanyPageId = facebookPage.CompanyPage.Id;
            }
        }

        /// <summary>
        /// Selects a page directly from the listed pages. A null item is ignored.
        /// </summary>
        private void DoSetFacebookUserPage(CompanyPageViewModel companyPage)
        {
            if (companyPage == null) return;

            UserPicture = companyPage.AccountPictureUrl;
            Username = companyPage.AccountName;
            CompanyPageId = companyPage.CompanyPage.Id;
        }

        public Navigation Nav { get; set; }

        public override void ViewAppeared()
        {
            this.IsBottomNavigationVisible(false);
        }

        /// <summary>
        /// Only stores the parameter; InitializeLogic reads it.
        /// </summary>
        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        /// <summary>
        /// The image collection and task list are created before either loader runs, because the
        /// edit loader adds images to ImageFiles right away and gallery uploads add to
        /// _uploadTasks.
        /// </summary>
        private Task InitializeLogic()
        {
            RegisterEvents();

            ImageFiles = new ObservableCollection<UploadImageViewModel>();
            _uploadTasks = new List<Task>();

            // A missing Nav counts as a new post.
            if (Nav?.IsEditMode ?? false)
            {
                return InitializeScheduledPost();
            }

            return InitializeSocialNetworkInfos();
        }

        private void DoViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            UnregisterEvents();
        }

        /// <summary>
        /// ResetEventSubscriptions runs first. Each gallery handler is then removed before being
        /// added, which avoids a second copy of the same handler from an earlier registration.
        /// </summary>
        private void RegisterEvents()
        {
            LinkPreviewBoxControl.Instance.PreviewFound += LinkPreviewBoxOnPreviewFound;
            XService.Instance.ImageGalleryClient.ResetEventSubscriptions();
            XService.Instance.ImageGalleryClient.MediasChosenFromGallery -= ImageGalleryClientOnMediasChosenFromGallery;
            XService.Instance.ImageGalleryClient.PickerCanceled -= ImageGalleryClientOnPickerCanceled;
            XService.Instance.ImageGalleryClient.PickerCanceled += ImageGalleryClientOnPickerCanceled;
            XService.Instance.ImageGalleryClient.MediasChosenFromGallery += ImageGalleryClientOnMediasChosenFromGallery;
        }

        /// <summary>
        /// Besides detaching handlers, resets the picker and returns the preview box to searching
        /// with no preview, since both objects outlive this screen.
        /// </summary>
        private void UnregisterEvents()
        {
            XService.Instance.ImageGalleryClient.ResetMultiImagePicker();
            XService.Instance.ImageGalleryClient.MediasChosenFromGallery -= ImageGalleryClientOnMediasChosenFromGallery;
            XService.Instance.ImageGalleryClient.PickerCanceled -= ImageGalleryClientOnPickerCanceled;

            LinkPreviewBoxControl.Instance.PreviewFound -= LinkPreviewBoxOnPreviewFound;
            LinkPreviewBoxControl.Instance.ActivateSearchingPreview();
            LinkPreviewBoxControl.Instance.RemovePreview();
        }

        /// <summary>
        /// Only iOS resets the multi-image picker when the picker is canceled.
        /// </summary>
        private void ImageGalleryClientOnPickerCanceled(object sender, EventArgs eventArgs)
        {
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                XService.Instance.ImageGalleryClient.ResetMultiImagePicker();
            }
        }

        /// <summary>
        /// async void because it is an event handler, so the code raising the event can't await it.
        /// The try block covers only the wait on the uploads.
        /// </summary>
        private async void ImageGalleryClientOnMediasChosenFromGallery(object sender, MediasChosenFromGalleryEventArgs imageChosenFromGalleryEventArgs)
        {
            // A null list is treated as a cancel. On iOS any existing images are cleared; on other
            // platforms they stay.
            if (imageChosenFromGalleryEventArgs.MediasInfos == null)
            {
                //User canceled
                if (ImageFiles == null || !ImageFiles.Any())
                {
                    //Shouldn't happend, but in case reset
                    ImageFiles = new ObservableCollection<UploadImageViewModel>();
                }
                else if (ImageFiles.Any())
                {
                    //Remove from selection
                    if (EltariaApp.Instance.CurrentDevice.IsIos)
                    {
                        ImageFiles = new ObservableCollection<UploadImageViewModel>();
                    }
                }
                return;
            }

            //Notify user that images were cut
            if (imageChosenFromGalleryEventArgs.ImagesWereCut && EltariaApp.Instance.CurrentDevice.IsDroid)
            {
                ToastMessagingService.Instance.SendToast(
                    this,
                    ToastMessageType.StayingInfo,
                    string.Format(WriteContentStrings.TxtImagesWereCutLabel, 15),
                    MvxMsgToast.ToastLength.Indefinite);
            }

            // On iOS, filenames found in only one of the chosen list and the current list are
            // removed from ImageFiles. For example, current {a,b} and chosen {b,c} give {a,c}: a
            // is removed, and c is not in the list yet, so it is simply added below.
            if (EltariaApp.Instance.CurrentDevice.IsIos && imageChosenFromGalleryEventArgs.MediasInfos.Any())
            {
                // Remove unselected assests
                List<string> checkedImages = imageChosenFromGalleryEventArgs.MediasInfos.Select(i => i.Filename).ToList();
                List<string> currentImages = ImageFiles.Select(vm => vm.MediaInfos.Filename).ToList();
                List<string> unselectedImages = checkedImages.Except(currentImages).Union(currentImages.Except(checkedImages)).ToList();
                foreach (var unselectedImage in unselectedImages)
                {
                    // Null filenames are skipped.
                    if (unselectedImage != null)
                    {
                        UploadImageViewModel imageVM = ImageFiles.FirstOrDefault(i => i.MediaInfos.Filename == unselectedImage);
                        if (imageVM != null)
                        {
                            ImageFiles.Remove(imageVM);
                        }
                    }
                }
            }           

            if (imageChosenFromGalleryEventArgs.MediasInfos.Any())
            {
                // Sequence numbers restart at 0 for each batch and count every chosen media,
                // including filenames that are not added again.
                var sequence = 0;
                foreach (MediaInfos mediaInfo in imageChosenFromGalleryEventArgs.MediasInfos)
                {
                    var imageViewModel = new UploadImageViewModel(this, mediaInfo, MediaStyleSdo.PostContent, sequence);
                    // The upload starts before the duplicate-filename check below, with a maximum
                    // width of 3840 and height of 2160, and its task joins the shared list.
                    _uploadTasks.Add(imageViewModel.OpenAndUploadAsync(
                        CancellationToken,
                        UploadType.Ugc,
                        maxWidth: 3840,
                        maxHeight: 2160));

                    if (!ImageFiles.Select(i => i.MediaInfos.Filename).Contains(mediaInfo.Filename))
                    {
                        ImageFiles.Add(imageViewModel);
                    }
                    sequence++;
                }

                // Adding to the collection doesn't notify these derived properties, so they are
                // raised explicitly.
                await RaisePropertyChanged(() => ImageFiles);
                await RaisePropertyChanged(() => ImageListVisible);
                await RaisePropertyChanged(() => ShouldDisplayAddPictureButton);

                // Images and a link preview don't coexist: adding images stops link searching and
                // drops any preview and URL. DoRemoveImage turns searching back on once the list
                // is empty.
                LinkPreviewBoxControl.Instance.DeactivateSearchingPreview();
                DoRemovePreview();

                // Until this is cleared, CanSend stays false and Submit returns at once.
                IsUploadInProgress = true;

                try
                {
                    // WhenAll finishes only after every task has ended. If any task faulted the
                    // await rethrows a fault; if none faulted but one was canceled, it throws a
                    // cancellation that the first catch handles.
                    await Task.WhenAll(_uploadTasks);
                }
                catch (OperationCanceledException ex)
                {
                    ManageViewModelException(ex);
                    // Every image whose filename is in this batch is removed, matched by filename,
                    // so the whole batch goes, including images that did upload.
                    foreach (var i in ImageFiles.Safe().Where(i => imageChosenFromGalleryEventArgs.MediasInfos.Select(im => im.Filename).Contains(i.MediaInfos.Filename)).ToList())
                    {
                        ImageFiles.Safe().Remove(i);
                    }
                    await RaisePropertyChanged(() => ShouldDisplayAddPictureButton);
                }
                catch (Exception ex)
                {
                    ManageViewModelException(ex);
                    ToastMessagingService.Instance.SendToast(
                        this, ToastMessageType.Error,
                        message: EmbeddedResources.UserPublishing.TxtUploadFailedLabel);
                    // Same removal as the cancellation branch, after an error toast.
                    foreach (var i in ImageFiles.Where(i => imageChosenFromGalleryEventArgs.MediasInfos.Select(im => im.Filename).Contains(i.MediaInfos.Filename)).ToList())
                    {
                        ImageFiles.Remove(i);
                    }
                }
                // After the wait every awaited task is complete, so this empties the list except
                // for tasks another selection added in the meantime.
                _uploadTasks.RemoveAll(t => t.IsCompleted);
            }

            // Also reached when MediasInfos is empty, clearing the flag without any upload.
            IsUploadInProgress = false;
        }

        /// <summary>
        /// Reads the Facebook pages from the cached profile, keyed by the lowercase network name.
        /// The user's own account (IsMyAccount) is excluded, and the first remaining page becomes
        /// the target. Without a Facebook entry the screen closes and an informational toast
        /// follows.
        /// </summary>
        private async Task InitializeSocialNetworkInfos()
        {
            try
            {
                // The empty list is replaced by the value TryGetValue writes to companyPages.
                var companyPages = new List<CompanyPageLightSdo>();
                if (EltariaApp.Instance.CurrentUserProfile.CompanyPages.TryGetValue(SocialNetworkNameSdo.facebook.ToLowerString(), out companyPages))
                {
                    // SingleOrDefault throws if more than one page is the user's own account, and
                    // the catch reports it.
                    var companyPageFocus = companyPages.SingleOrDefault(p => p.IsMyAccount());
                    var otherCompanyPages = new List<CompanyPageViewModel>();
                    foreach (var page in companyPages.Except(new[] { companyPageFocus }))
                    {
                        otherCompanyPages.Add(new CompanyPageViewModel(CompanyPageEntryType.CompanyPage, page));
                    }

                    FacebookPages = otherCompanyPages;

                    // If only the user's own account exists, FacebookPages is empty and the target
                    // page fields stay unset.
                    var facebookPage = FacebookPages.FirstOrDefault();
                    if (facebookPage != null)
                    {
                        UserPicture = facebookPage.AccountPictureUrl;
                        Username = facebookPage.AccountName;
                        CompanyPageId = facebookPage.CompanyPage.Id;
                    }

                    // Two or more other pages let the view offer switching.
                    if (FacebookPages.Count >= 2)
                    {
                        HasMultiplePages = true;
                    }
                } else
                {
                    await Close();
                    ToastMessagingService.Instance.SendToast(
                        this,
                        ToastMessageType.Info,
                        message: EmbeddedResources.UserPublishing.TxtNoCompanyPage);
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Edit-mode loader: the media context is loaded after the edit info because it needs the
        /// edit's ContentId. Existing images are added by URL and media id without starting an
        /// upload, then the comment, schedule, ids, link preview and target page are restored.
        /// </summary>
        private async Task InitializeScheduledPost()
        {
            IsInitializing = true;
            try
            {
                var editInfos = await UserPublishingService.Instance.LoadEditAsync(Nav.PostId, CancellationToken);
                var mediaContext = await UserPublishingService.Instance.LoadMediaContextAsync(editInfos.ContentId, CancellationToken);

                var sequence = 0;
                foreach (var mediaDescription in mediaContext.MediaUploaderInfos.MediaList)
                {
                    // Entries without a URL are skipped and don't use up a sequence number. URL,
                    // empty, URL give sequences 0 and 1.
                    if (!string.IsNullOrEmpty(mediaDescription.MediaUrl))
                    {
                        var subMedia = new SubmittedMediaDescription()
                        {
                            MediaId = mediaDescription.MediaId
                        };
                        ImageFiles.Add(new UploadImageViewModel(this, mediaDescription.MediaUrl, subMedia, MediaStyleSdo.PostContent, sequence));
                        sequence++;
                    }
                }

                // The collection was filled in place, so the derived visibility flag is raised by
                // hand.
                await RaisePropertyChanged(() => ImageListVisible);

                Comment = editInfos.Comment;
                if (editInfos.ScheduledForUtc != null)
                {
                    // Converted to local time for the pickers; ScheduleShare converts it back to
                    // UTC.
                    ScheduledDate = editInfos.ScheduledForUtc.Value.ToLocalTime();
                }
                PostId = editInfos.PotId;
                ContentId = editInfos.ContentId;
                // The preview is restored straight into PreviewViewModel, SubmittedUrl and
                // IsPreviewVisible. The preview box control is not told about it.
                if (editInfos.SubmittedUrl.IsNotNullOrWhiteSpace())
                {
                    PreviewViewModel = new PostSharePreviewViewModel(editInfos.PreviewImageUrl, editInfos.PreviewTitle, editInfos.PreviewDescription);
                    SubmittedUrl = editInfos.SubmittedUrl;
                    IsPreviewVisible = true;
                }

                var companyPages = new List<CompanyPageLightSdo>();
                if (EltariaApp.Instance.CurrentUserProfile.CompanyPages.TryGetValue(SocialNetworkNameSdo.facebook.ToLowerString(), out companyPages))
                {
                    var companyPageFocus = companyPages.SingleOrDefault(p => p.IsMyAccount());
                    List<CompanyPageViewModel> otherCompanyPages = new List<CompanyPageViewModel>();
                    foreach (var page in companyPages.Except(new[] { companyPageFocus }))
                    {
                        otherCompanyPages.Add(new CompanyPageViewModel(CompanyPageEntryType.CompanyPage, page));
                    }

                    FacebookPages = otherCompanyPages;

                    // The target is the page whose id matches the post's saved TargetUserAccount.
                    // If none matches, the page fields stay empty; SingleOrDefault throws on
                    // duplicate ids and the catch reports it.
                    CompanyPageViewModel facebookPage = FacebookPages.SingleOrDefault(p => p.CompanyPage.Id == editInfos.TargetUserAccount);
                    if (facebookPage != null)
                    {
                        UserPicture = facebookPage.AccountPictureUrl;
                        Username = facebookPage.AccountName;
                        CompanyPageId = facebookPage.CompanyPage.Id;
                    }

                    if (FacebookPages.Count >= 2)
                    {
                        HasMultiplePages = true;
                    }
                } else
                {
                    await Close();
                    ToastMessagingService.Instance.SendToast(
                        this,
                        ToastMessageType.Info,
                        message: EmbeddedResources.UserPublishing.TxtNoCompanyPage);
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }

            // Placed after the catch, so a failed load also ends the loading state.
            IsInitializing = false;
        }

        /// <summary>
        /// Each found preview replaces the current one and its URL. The view model comes from the
        /// ToPostSharePreviewViewModel extension, not the Preview setter.
        /// </summary>
        private void LinkPreviewBoxOnPreviewFound(object sender, PostSharePreview postSharePreview)
        {
            PreviewViewModel = postSharePreview.ToPostSharePreviewViewModel();
            SubmittedUrl = postSharePreview.Url;
            IsPreviewVisible = true;
        }

        #region scheduled publishing

        /// <summary>
        /// Returns without doing anything while uploads run. Otherwise it shows the busy state,
        /// finalizes new media, and sends the post only if every finalization succeeded. On a
        /// finalization failure only busy is cleared, and DoShowNextSteps then resets IsSubmitting.
        /// </summary>
        private async Task Submit(bool isSchedule = false)
        {
            if (IsUploadInProgress)
            {
                return;
            }

            //set busy state
            this.IsBusy(true);

            if (!await FinalizeMediaSubmission())
            {
                this.IsBusy(false);
                return;
            }

            await SubmitShare(isSchedule);
        }

        private Task SubmitShare(bool isSchedule)
        {
            if (isSchedule)
            {
                return ScheduleShare();
            }

            return SubmitShareNow();
        }

        /// <summary>
        /// Sends a NOW post with the media id of every image in the list, the optional preview
        /// fields and the chosen page. In edit mode the loaded PotId and ContentId are reused;
        /// otherwise both are new Guids.
        /// </summary>
        private async Task SubmitShareNow()
        {
            try
            {
                SubmitUserPublishingPostResponsePcl response = await UserPublishingService.Instance.SubmitAsync(
                    new UserPublishingPostSdo
                    {
                        Comment = Comment,
                        Medias = ImageFiles.Select(i => new UserPublishingPostMediaSdo { Id = i.MediaDescription.MediaId }).ToList(),
                        PostShareMode = PostShareModeSdo.NOW,
                        TargetNetwork = SocialNetworkNameSdo.facebook,
                        SubmittedUrl = SubmittedUrl,
                        PotId = Nav?.IsEditMode ?? false ? PostId : Guid.NewGuid(),
                        ContentId = Nav?.IsEditMode ?? false ? ContentId : Guid.NewGuid(),
                        PreviewTitle = PreviewViewModel?.Title,
                        PreviewImageUrl = PreviewViewModel?.ImageUrl,
                        PreviewDescription = PreviewViewModel?.Description,
                        TargetUserAccount = CompanyPageId
                    });

                this.IsBusy(false);
                IsSubmitting = false;

                // A null response shows the publishing-failed toast, formatted with the network
                // name run through ToFirstLetterUpperCase.
                if (response == null)
                {
                    ToastMessagingService.Instance.SendToast(
                        this,
                        ToastMessageType.Info,
                        string.Format(EmbeddedResources.UserPublishing.TxtUserPublishingFailedLabel, SocialNetworkNameSdo.facebook.ToString().ToFirstLetterUpperCase()));
                    return;
                }

                if (response.Success)
                {
                    ToastMessagingService.Instance.SendToast(
                        this,
                        ToastMessageType.Info,
                        string.Format(EmbeddedResources.UserPublishing.TxtUserPublishingSuccessLabel, SocialNetworkNameSdo.facebook.ToString().ToFirstLetterUpperCase()));

                    DidSubmit = true;

                    // Closes with the post id in edit mode and Guid.Empty for a new post.
                    await NavigationService.Instance.Close(this, new MyContentPostPublishedResult(Nav?.IsEditMode ?? false ? PostId : Guid.Empty));
                    return;
                }

                // A failed response can open the Facebook reconnect screen: IsScopeNeeded asks for
                // user-and-pages authorization and IsReConnectionNeeded for a reconnection. Both
                // checks run, so both screens may open one after the other; any other error ends
                // without a toast.
                if (response.ErrorCode.IsScopeNeeded())
                {
                    await NavigationService.Instance.Navigate<SocialNetworkReconnectViewModel, SocialNetworkReconnectViewModel.Navigation>(
                        SocialNetworkReconnectViewModel.Navigation.Create(AccessProviderTypeSdo.Facebook, SocialAuthorizationMode.UserAndPages, false));
                }

                if (response.ErrorCode.IsReConnectionNeeded())
                {
                    await NavigationService.Instance.Navigate<SocialNetworkReconnectViewModel, SocialNetworkReconnectViewModel.Navigation>(
                        SocialNetworkReconnectViewModel.Navigation.Create(AccessProviderTypeSdo.Facebook, SocialAuthorizationMode.Reconnection, false));
                }
                IsSubmitting = false;
                this.IsBusy(false);
            }
            catch (Exception ex)
            {
                IsSubmitting = false;
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Does nothing when ScheduledDate is null; DoShowNextSteps sets it before calling here.
        /// Both a null response and an unsuccessful one show the same scheduled-failed toast and
        /// leave the screen open.
        /// </summary>
        private async Task ScheduleShare()
        {
            try
            {
                if (ScheduledDate != null)
                {
                    // ScheduledForUtc is the local ScheduledDate run through ToUniversalTime. For
                    // example, 09:30 local at UTC+2 is sent as 07:30 UTC.
                    SubmitUserPublishingPostResponsePcl response = await UserPublishingService.Instance.SubmitAsync(
                        new UserPublishingPostSdo
                        {
                            Comment = Comment,
                            Medias = ImageFiles.Select(i => new UserPublishingPostMediaSdo { Id = i.MediaDescription.MediaId }).ToList(),
                            PostShareMode = PostShareModeSdo.SCHEDULED,
                            TargetNetwork = SocialNetworkNameSdo.facebook,
                            SubmittedUrl = SubmittedUrl,
                            PotId = Nav?.IsEditMode ?? false ? PostId : Guid.NewGuid(),
                            ContentId = Nav?.IsEditMode ?? false ? ContentId : Guid.NewGuid(),
                            ScheduledForUtc = ((DateTime)ScheduledDate).ToUniversalTime(),
                            PreviewTitle = PreviewViewModel?.Title,
                            PreviewImageUrl = PreviewViewModel?.ImageUrl,
                            PreviewDescription = PreviewViewModel?.Description,
                            TargetUserAccount = CompanyPageId
                        });

                    this.IsBusy(false);
                    
                    if (response != null && response.Success)
                    {
                        ToastMessagingService.Instance.SendToast(
                            this,
                            ToastMessageType.Info,
                            string.Format(EmbeddedResources.UserPublishing.TxtScheduledShareSuccessLabel, SocialNetworkNameSdo.facebook.ToString().ToFirstLetterUpperCase()));

                        DidSubmit = true;
                        // The closing result carries the local ScheduledDate, not the UTC value
                        // that was sent.
                        await NavigationService.Instance.Close(this, new MyContentPostScheduledDateChangedResult(Nav?.IsEditMode ?? false ? PostId : Guid.Empty, (DateTime)ScheduledDate));
                    }
                    else
                    {
                        ToastMessagingService.Instance.SendToast(
                            this,
                            ToastMessageType.Info,
                            string.Format(EmbeddedResources.UserPublishing.TxtScheduledShareFailedLabel, SocialNetworkNameSdo.facebook.ToString().ToFirstLetterUpperCase()));
                    }
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// With no images there is nothing to finalize, so it returns true. Otherwise each image
        /// not marked IsFromEdit is finalized in order through a retry policy built with the
        /// arguments 3 and 5. The first unsuccessful response stops the loop and fails the
        /// submission, and media finalized before it stay finalized.
        /// </summary>
        private async Task<bool> FinalizeMediaSubmission()
        {
            if (ImageFiles?.Any() != true)
            {
                return true;
            }

            var success = true;

            //Send medias
            foreach (var media in ImageFiles.Safe().Where(i => !i.IsFromEdit).Select(m => m.MediaDescription).ToList())
            {
                // ToList on the line above takes a copy of the descriptions first, so a change to
                // ImageFiles during these awaits doesn't disturb the loop.
                var response = await RetryPolicyHelper.GetStandardWithFallback<FinalizeMediaSubmissionResponse>(3, 5).ExecuteAsync(() =>
                    MediaService.Instance.FinalizeMediaSubmissionAsync(media));

                if (!response.Success)
                {
                    success = false;
                    break;
                }
            }

            return success;
        }

        #endregion scheduled publishing
    }
}
