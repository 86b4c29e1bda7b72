/*
 * Runs the first step of writing a user post: a title, body text that can carry user mentions, up
 * to 15 images and at most one video. Title, body and video language are autosaved as a draft
 * through UgcService. InitializeLogic subscribes to the gallery client's events, restores and then
 * removes any saved draft, opens medias passed in Nav, reads the posting options and, when a
 * failed post is being retried, refills every field from it. Picked medias reach
 * OpenMediasFromGallery either from the gallery client's MediasChosenFromGallery event or from
 * Nav.MediaInfos. That method rebuilds ImageFiles in order and keeps Nav.MediaInfos in step.
 * DoShowNextStep can check moderation, hands everything to step 2 and closes once a message comes
 * back; DoViewDisappeared may then open MyContentsViewModel.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Enums;
using Eltaria.DataObject.Company.CopSettings.Enums;
using Eltaria.DataObject.Content.UserContent;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using System.Linq;
using System.Threading;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Controls.MentionBox;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Image;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Navigation;
using static Eltaria.Mobile.Core.Services.Navigation.NavigationResults;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Dialogs;
using Eltaria.Mobile.Core.ViewModels.FailedUGCs;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents;
using Eltaria.Mobile.Core.ViewModels.Upload;

namespace Eltaria.Mobile.Core.ViewModels.Ugc.Article
{
    /// <summary>
    /// The generic argument is the Navigation type below. PrepareImpl stores it in Nav, and several
    /// members read Nav directly, so it must be set before Initialize runs.
    /// </summary>
    public class WriteContentStep1ViewModel : BaseViewModel<WriteContentStep1ViewModel.Navigation>, ICancelImagePickingViewModel
    {
        private string _userProfileImageUrl;
        private string _userProfileName;
        private string _title;
        /// <summary>
        /// This is the body text given to moderation and to step 2. It equals _content when
        /// MentionBox holds no mentions; otherwise it is the text returned by
        /// FillCommentWithMentions.
        /// </summary>
        private string _contentToSend;
        /// <summary>
        /// Raw text as typed. Only this form goes into the draft, together with the mention list,
        /// so both can be restored later.
        /// </summary>
        private string _content;
        private ObservableCollection<UploadImageViewModel> _imageFiles;
        private UploadVideoViewModel _videoViewModel;
        private CreateContentUgcTypeSdo _creationType;
        private bool _isUploadInProgress;
        private bool _ugcModerationEnabled;
        private bool _isTwitterTextVisible;
        private bool _isShareSwitchVisible;
        private bool _shareAllowed;
        private string _addMediasLabel;
        private bool _showVideoLanguageSelector;
        private List<Eltaria.DataObject.Language.LanguageSdo> _videoListLanguages;
        private Eltaria.DataObject.Language.LanguageSdo _selectedDisplayLanguage;
        /// <summary>
        /// The autosave draft. InitializeLogic loads it or creates it, and the setters of Title,
        /// Content and SelectedDisplayLanguage update it and save it again.
        /// </summary>
        private UgcDraftModel _currentUgcDraftModel;
        /// <summary>
        /// Prefix of the cache key that DoClearImages clears. The current company id and user id
        /// are appended to it.
        /// </summary>
        private const string UgcDraftKey = "UgcDraft";
        /// <summary>
        /// Set when step 2 returns a message and this view model closes. DoViewDisappeared reads it
        /// to decide on further navigation, then clears it.
        /// </summary>
        private Eltaria.Mobile.Core.Messenging.ShareUgc.PublishUgcMessage _submittedUgcMessage;
        /// <summary>
        /// Guards OpenMediasFromGallery against running twice at once. A call that arrives while a
        /// run is in progress is dropped, not queued.
        /// </summary>
        private bool isAlreadyOpening;
        
        /// <summary>
        /// DoViewAppeared is async void, so this override returns before any media opening it
        /// starts has finished.
        /// </summary>
        public override void ViewAppeared()
        {
            this.IsBottomNavigationVisible(false);
            this.DoViewAppeared();
        }

        /// <summary>
        /// The gallery client events are unsubscribed here. Without this, the handlers would keep
        /// receiving picks after the view is gone.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            this.DoViewDestroy();
            base.ViewDestroy(viewFinishing);
        }

        public override void ViewDisappeared()
        {
            this.DoViewDisappeared();
            base.ViewDisappeared();
        }

        /// <summary>
        /// MvvmCross calls Initialize after the navigation parameter has been prepared, so
        /// InitializeLogic can rely on Nav.
        /// </summary>
        public override Task Initialize() => this.InitializeLogic();

        /// <summary>
        /// Raised when the mentions could not be merged into the content and MentionBox was reset,
        /// so the view can refresh what it shows.
        /// </summary>
        public event EventHandler MentionsCleaned;

        #region Commands

        /// <summary>
        /// Each command property builds a new command instance every time it is read.
        /// </summary>
        public IMvxAsyncCommand ShowMediaChooserCommand => new MvxAsyncCommand(this.DoShowMediaChooser);

        public IMvxCommand AddImageCommand => new MvxCommand(this.DoAddImage);

        public IMvxCommand TakePictureCommand => new MvxCommand(DoTakePicture);

        public IMvxCommand AddVideoCommand => new MvxCommand(DoAddVideo);

        public IMvxCommand<UploadImageViewModel> RemoveImageCommand => new MvxCommand<UploadImageViewModel>(this.DoRemoveImage);

        public IMvxCommand<UploadVideoViewModel> RemoveVideoCommand => new MvxCommand<UploadVideoViewModel>(this.DoRemoveVideo);

        /// <summary>
        /// Opens the media gallery at the tapped image. SelectItemCommand instead toggles the
        /// image's selection.
        /// </summary>
        public IMvxAsyncCommand<UploadImageViewModel> ShowMediaGalleryCommand => new MvxAsyncCommand<UploadImageViewModel>(this.DoSelectItemImpl);

        public IMvxAsyncCommand<UploadImageViewModel> SelectItemCommand => new MvxAsyncCommand<UploadImageViewModel>(this.DoSelectItem);

        public IMvxAsyncCommand SelectVideoCommand => new MvxAsyncCommand(this.DoSelectVideo);

        public IMvxAsyncCommand ClearImagesCommand => new MvxAsyncCommand(this.DoClearImages);

        public IMvxAsyncCommand ShowNextStepCommand => new MvxAsyncCommand(this.DoShowNextStep);

        public IMvxCommand RemoveSelectedMediasCommand => new MvxCommand(this.DoRemoveSelectedMedias);
        
        #endregion

        private bool _isSelecting;

        /// <summary>
        /// Selection mode of the medias: each image and the video show their selection state while
        /// it is on; leaving it unselects them all.
        /// </summary>
        public bool IsSelecting
        {
            get => this._isSelecting;
            set
            {
                SetProperty(ref this._isSelecting, value);
                foreach (var image in this.ImageFiles.Safe())
                {
                    image.IsSelecting = value;
                    if (!value)
                    {
                        image.IsSelected = false;
                    }
                }

                if (this.VideoViewModel != null)
                {
                    this.VideoViewModel.IsSelecting = value;
                    if (!value)
                    {
                        this.VideoViewModel.IsSelected = false;
                    }
                }

                // Both values are computed from VideoViewModel's flags, so they must be raised by
                // hand after those flags change.
                RaisePropertyChanged(() => this.ShouldDisplayVideoSelecting);
                RaisePropertyChanged(() => this.ShouldDisplayVideoSelected);
            }
        }

        /// <summary>
        /// This is true only when at least one item is not a video. It is false when ImageFiles is
        /// null or empty.
        /// </summary>
        public bool ImageListVisible => this.ImageFiles?.Any(m => m.MediaInfos.MediaType != MediaCenterType.video) ?? false;

        public bool ShouldDisplayVideoLayout => this.VideoViewModel != null;

        public bool ShouldDisplayVideoSelecting => this.VideoViewModel?.IsSelecting == true;

        public bool ShouldDisplayVideoSelected => this.VideoViewModel?.IsSelected == true;

        /// <summary>
        /// Fifteen is the image cap. DoAddImage, DoTakePicture and DoAddVideo check the same
        /// number, and the cut-images toast also uses 15.
        /// </summary>
        public bool ShouldDisplayAddPictureButton => this.ImageFiles.Safe().Count < 15;
        
        public bool ShouldDisplayVideoButton => this.Nav.ContentCreationContext?.DisplayUgcVideo == true;

        /// <summary>
        /// Whitespace alone does not count as a title. For example, a title of "  " gives false.
        /// The value also stays false while OpenMediasFromGallery is opening thumbnails.
        /// </summary>
        public bool CanSend => !this.IsUploadInProgress && !string.IsNullOrWhiteSpace(this.Title);
        
        public string UserProfileImageUrl
        {
            get => this._userProfileImageUrl;
            set => SetProperty(ref this._userProfileImageUrl, value);
        }

        public string UserProfileName
        {
            get => this._userProfileName;
            set => SetProperty(ref this._userProfileName, value);
        }

        public string Title
        {
            get => this._title;
            set
            {
                // Assigning the same value does nothing, so no draft save is triggered.
                if (this._title != value)
                {
                    SetProperty(ref this._title, value);
                    RaisePropertyChanged(() => this.CanSend);

                    // The draft is created here if a title arrives before InitializeLogic has
                    // loaded or created one.
                    if (_currentUgcDraftModel is null)
                    {
                        this._currentUgcDraftModel = new UgcDraftModel();
                    }

                    this._currentUgcDraftModel.Title = this._title;
                    // The save runs on the thread pool and is not awaited. Its failures are not
                    // seen here, and overlapping saves may finish in any order.
                    Task.Run(() =>
                                 UgcService.Instance.SaveAutoDraft(
                                                                   this._currentUgcDraftModel));
                }
            }
        }

        public string Content
        {
            get => this._content;
            set
            {
                if (this._content != value)
                {
                    SetProperty(ref this._content, value);

                    // Mentions come from the shared MentionBox instance, not from this view model.
                    var mentions = MentionBox.Instance.UserMentions;
                    if (mentions != null && mentions.Any())
                    {
                        try
                        {
                            // Only _contentToSend gets the filled-in mentions. _content keeps the
                            // raw text.
                            this._contentToSend = this._content.FillCommentWithMentions(mentions);
                        }
                        catch (Exception)
                        {
                            // On failure the mentions are dropped and the view is told through
                            // MentionsCleaned. The early return leaves _contentToSend and the
                            // draft at their previous values.
                            MentionBox.Instance.Reset();
                            var messageTest = PostStrings.FailedToAddMentions;
                            ToastMessagingService.Instance.SendToast(
                                                                     this,
                                                                     ToastMessageType.Error,
                                                                     messageTest);
                            this.IsBusy = false;
                            MentionsCleaned?.Invoke(this, new EventArgs());
                            return;
                        }
                    }
                    else
                    {
                        _contentToSend = _content;
                    }

                    // This step has no null check of its own. It relies on InitializeLogic having
                    // made sure the draft exists before Content is first assigned.
                    this._currentUgcDraftModel.Content = this._content;
                    this._currentUgcDraftModel.UserMentions = mentions;
                    Task.Run(async () =>
                        await UgcService.Instance.SaveAutoDraft(this._currentUgcDraftModel));
                }
            }
        }


        public ObservableCollection<UploadImageViewModel> ImageFiles
        {
            get => this._imageFiles;
            // Replacing the collection raises change notices here. Changes made to the collection
            // in place elsewhere must raise ImageFiles and ShouldDisplayAddPictureButton
            // themselves.
            private set
            {
                SetProperty(ref this._imageFiles, value);
                RaisePropertyChanged(() => this.ImageFiles);
                RaisePropertyChanged(() => this.ShouldDisplayAddPictureButton);
            }
        }

        public UploadVideoViewModel VideoViewModel
        {
            get => this._videoViewModel;
            private set
            {
                // CreationType follows the video. Null gives Article, and any video gives Video.
                // It is set before the new value is stored.
                this.CreationType = value == null ? CreateContentUgcTypeSdo.Article : CreateContentUgcTypeSdo.Video;
                SetProperty(ref this._videoViewModel, value);
                RaisePropertyChanged(() => this.ShouldDisplayVideoButton);
                RaisePropertyChanged(() => this.ShouldDisplayVideoLayout);
            }
        }

        public CreateContentUgcTypeSdo CreationType
        {
            get => this._creationType;
            private set => SetProperty(ref this._creationType, value);
        }

        public bool IsUploadInProgress
        {
            get => this._isUploadInProgress;
            // OpenMediasFromGallery sets this while it opens medias. While it is true, CanSend is
            // false and DoShowMediaGallery returns at once.
            private set
            {
                SetProperty(ref this._isUploadInProgress, value);
                RaisePropertyChanged(() => this.CanSend);
            }
        }

        public bool UgcModerationEnabled
        {
            get => this._ugcModerationEnabled;
            private set => SetProperty(ref this._ugcModerationEnabled, value);
        }

        /// <summary>
        /// ManagePostingOptions sets this to mirror IsShareSwitchVisible.
        /// </summary>
        public bool IsTwitterTextVisible
        {
            get => this._isTwitterTextVisible;
            private set => SetProperty(ref this._isTwitterTextVisible, value);
        }

        public bool IsShareSwitchVisible
        {
            get => this._isShareSwitchVisible;
            private set => SetProperty(ref this._isShareSwitchVisible, value);
        }

        /// <summary>
        /// The company share mode sets this in ManagePostingOptions, and a retried failed post
        /// overrides it in InitializeLogic.
        /// </summary>
        public bool ShareAllowed
        {
            get => this._shareAllowed;
            private set => SetProperty(ref this._shareAllowed, value);
        }

        public string AddMediasLabel
        {
            get => this._addMediasLabel;
            private set => SetProperty(ref this._addMediasLabel, value);
        }

        /// <summary>
        /// SetVideoUploadContext decides whether this is shown, and DoRemoveVideo hides it when the
        /// video entry leaves Nav.MediaInfos.
        /// </summary>
        public bool ShowVideoLanguageSelector
        {
            get => this._showVideoLanguageSelector;
            set => SetProperty(ref this._showVideoLanguageSelector, value);
        }

        public List<DataObject.Language.LanguageSdo> VideoListLanguages
        {
            get => this._videoListLanguages;
            set => SetProperty(ref this._videoListLanguages, value);
        }

        public DataObject.Language.LanguageSdo SelectedDisplayLanguage
        {
            get => this._selectedDisplayLanguage;
            set
            {
                SetProperty(ref this._selectedDisplayLanguage, value);
                // The draft is written without a null check. SetVideoUploadContext, the first
                // caller, runs only after InitializeLogic has ensured the draft.
                _currentUgcDraftModel.VideoLanguage = value;
                Task.Run(() =>
                             UgcService.Instance.SaveAutoDraft(
                                                               this._currentUgcDraftModel));
            }
        }

        private async Task DoShowMediaChooser()
        {
            // The chooser is told whether the video and picture options apply, based on the
            // context flag and the 15-image cap.
            var mediaTypeToShow = await Eltaria.Mobile.Core.Services.Navigation.NavigationService.Instance.Navigate<MediaChooserViewModel, MediaChooserViewModel.Navigation, MediaTypeNavigationResult>(
                                                                                                                                                           new MediaChooserViewModel.Navigation(this.ShouldDisplayVideoButton, this.ShouldDisplayAddPictureButton));
            // A null result, for example when the chooser is dismissed, matches the default case
            // and does nothing.
            switch (mediaTypeToShow?.Value)
            {
                case MediaType.TakePicture:
                    this.TakePictureCommand.Execute();
                    break;
                case MediaType.Pictures:
                    this.AddImageCommand.Execute();
                    break;
                case MediaType.Video:
                    this.AddVideoCommand.Execute();
                    break;
                case MediaType.None:
                default:
                    break;
            }
        }

        private void DoAddImage()
        {
            // The picker is not opened once 15 images are listed.
            if (this.ImageFiles.Count >= 15)
                return;

            // On Android the gallery may offer video when the creation context allows it, and the
            // company's maximum video upload size is passed along.
            if (EltariaApp.Instance.CurrentDevice.IsDroid)
            {
                XService.Instance.ImageGalleryClient.ShowImageGallery(typeof(WriteContentStep1ViewModel), true, true, Nav?.ContentCreationContext?.DisplayUgcVideo ?? false,
                                                         EltariaApp.Instance.CurrentCompanyParameters.FeaturesConfigurations.MobileVideoMaxUploadSize.Value);
                return;
            }

            // Android has already returned above, so the third argument here is true only on iOS
            // versions below 14. Video is always off on this path.
            XService.Instance.ImageGalleryClient.ShowImageGallery(
                                                     typeof(WriteContentStep1ViewModel),
                                                     true,
                                                     (EltariaApp.Instance.CurrentDevice.IsIos &&
                                                      !EltariaApp.Instance.CurrentDevice
                                                                   .IsMinimumIOS14) ||
                                                     EltariaApp.Instance.CurrentDevice.IsDroid,
                                                     false,0);
        }

        private void DoTakePicture()
        {
            // Taking a picture is blocked by the same 15-image cap.
            if (this.ImageFiles.Count >= 15)
                return;

            XService.Instance.ImageGalleryClient.ShowImageGallery(typeof(WriteContentStep1ViewModel),true, true, false,0);
        }

        private void DoAddVideo()
        {
            // The video picker is also blocked once 15 images are listed, even though it adds a
            // video.
            if (this.ImageFiles.Count >= 15)
                return;

            XService.Instance.ImageGalleryClient.ShowImageGallery(typeof(WriteContentStep1ViewModel), false, EltariaApp.Instance.CurrentDevice.IsDroid, true,EltariaApp.Instance.CurrentCompanyParameters.FeaturesConfigurations.MobileVideoMaxUploadSize.Value);
        }

        private void DoRemoveImage(UploadImageViewModel imageViewModel)
        {
            // Nothing is removed when there is no image, when the image is still loading, or when
            // there is no collection.
            if (imageViewModel == null || imageViewModel.IsLoading || this.ImageFiles == null)
                return;

            this.ImageFiles.Remove(imageViewModel);
            this.RaisePropertyChanged(() => this.ShouldDisplayAddPictureButton);
            // On iOS the gallery client is told, by file name, to deselect the asset.
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                XService.Instance.ImageGalleryClient.DeselectAsset(imageViewModel.MediaInfos.Filename);
            }

            this.RaisePropertyChanged(() => this.ImageFiles);
            // Dropping the file from Nav.MediaInfos stops a later view appearance from reopening
            // it.
            this.RemoveFromNavMedias(imageViewModel);
        }

        /// <summary>
        /// Removes the selected images and the video when selected, as removing each one does, then
        /// leaves selection mode.
        /// </summary>
        private void DoRemoveSelectedMedias()
        {
            // ToList takes a snapshot first, because DoRemoveImage removes items from ImageFiles
            // during the loop.
            foreach (var image in this.ImageFiles.Safe().Where(i => i.IsSelected).ToList())
            {
                this.DoRemoveImage(image);
            }

            if (this.VideoViewModel?.IsSelected == true)
            {
                this.DoRemoveVideo(this.VideoViewModel);
            }

            // Leaving selection mode also clears the IsSelecting flags of whatever remains.
            this.IsSelecting = false;
        }

        private void DoRemoveVideo(UploadVideoViewModel videoViewModel)
        {
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                XService.Instance.ImageGalleryClient.DeselectAsset(videoViewModel.MediaInfos.Filename);
            }

            // Setting the video to null also switches CreationType back to Article.
            this.VideoViewModel = null;
            this.RaisePropertyChanged(() => this.ImageFiles);

            // Only the first video entry is removed from Nav.MediaInfos, and the language selector
            // is hidden. If no video entry is listed, neither happens.
            if (this.Nav.MediaInfos != null)
            {
                if (this.Nav.MediaInfos.Any(m => m.MediaType == MediaCenterType.video))
                {
                    var media = this.Nav.MediaInfos.FirstOrDefault(m => m.MediaType == MediaCenterType.video);
                    var medias = this.Nav.MediaInfos.ToList();
                    medias.Remove(media);
                    this.Nav.MediaInfos = medias;
                    this.ShowVideoLanguageSelector = false;
                }
            }

            this.SetAddMediasLabel();
        }

        /// <summary>
        /// The gallery shows the video first, when there is one, and then the images. Indices
        /// coming back from it are mapped with a matching offset.
        /// </summary>
        private async Task DoShowMediaGallery(int firstIndex = -1)
        {
            // The gallery is not opened while medias are still being opened.
            if (this.IsUploadInProgress)
            {
                return;
            }

            // The gallery gets a copy of the image list plus the current video. It is shown full
            // screen with delete and rotate buttons and without download.
            var result = await Eltaria.Mobile.Core.Services.Navigation.NavigationService.Instance.Navigate<MediaGalleryViewModel, MediaGalleryViewModel.Navigation, MediaGalleryResult>(new MediaGalleryViewModel.Navigation(this.ImageFiles.ToList(), this.VideoViewModel, new MediaGalleryParametersBuilder().FullScreenOnly(true).InitialIndex(firstIndex).ShowDeleteButton(true).ShowRotateButton(true).ShowDownloadButton(false).Build()));
            if (result.Type == MediaGalleryResultType.Deletion)
            {
                var deletionResult = result as MediaGalleryDeletionResult;

                if (deletionResult != null && deletionResult?.DeletedMediaIndex >= 0)
                {
                    if (this.VideoViewModel != null)
                    {
                        // With a video present, index 0 is the video. For example, with a video
                        // and three images, a deleted index of 2 removes ImageFiles[1].
                        if (deletionResult.DeletedMediaIndex == 0)
                        {
                            await this.DeleteVideo();
                        }
                        else
                        {
                            var deletedImage = this.ImageFiles.ElementAt(deletionResult.DeletedMediaIndex - 1);
                            this.ImageFiles.Safe().Remove(deletedImage);
                            this.RemoveFromNavMedias(deletedImage);
                        }
                    }
                    else
                    {
                        // Without a video, the gallery index equals the ImageFiles index.
                        var deletedImage = this.ImageFiles.ElementAt(deletionResult.DeletedMediaIndex);
                        this.ImageFiles.Safe().Remove(deletedImage);
                        this.RemoveFromNavMedias(deletedImage);
                    }

                    this.SetAddMediasLabel();
                    // A removal in place does not pass through the ImageFiles setter, so this
                    // notice is raised by hand.
                    await this.RaisePropertyChanged(() => this.ShouldDisplayAddPictureButton);
                }
            }

            if (result.Type == MediaGalleryResultType.Transformation)
            {
                var transformationResult = result as MediaGalleryTransformationResult;
                // Transformation keys use the same indexing. For example, key 1 with a video
                // present updates ImageFiles[0].
                var offset = this.VideoViewModel != null ? 1 : 0;

                if (transformationResult != null)
                {
                    foreach (var mediaTransformation in transformationResult.Transformations)
                    {
                        this.ImageFiles.Safe().ElementAt(mediaTransformation.Key - offset).Image = mediaTransformation.Value.ResultingMedia;
                    }
                }
            }
        }

        private void RemoveFromNavMedias(UploadImageViewModel imageViewModel)
        {
            if (this.Nav?.MediaInfos != null)
            {
                // Nav.MediaInfos is rebuilt without the removed file. Otherwise DoViewAppeared on
                // iOS would reopen that list and bring the image back. If nothing matches, the
                // list is left unchanged.
                var medias = this.Nav.MediaInfos.ToList();
                medias.Remove(imageViewModel.MediaInfos);
                this.Nav.MediaInfos = medias;
            }
        }

        private Task DoSelectItem(UploadImageViewModel imageViewModel)
        {
            // The toggle happens synchronously. The completed task only satisfies the async
            // command.
            imageViewModel.IsSelected = !imageViewModel.IsSelected;
            return Task.CompletedTask;
        }

        private async Task DoSelectVideo()
        {
            if (this.VideoViewModel == null)
            {
                return;
            }

            // The gallery opens only when a video exists, and -1 is passed as its initial index.
            await DoShowMediaGallery(-1);
        }

        private Task DoSelectItemImpl(UploadImageViewModel imageViewModel)
        {
            // The image's index is shifted past the video slot. For example, with a video present,
            // the image at position 2 opens the gallery at 3.
            var offset = this.VideoViewModel != null ? 1 : 0;
            return DoShowMediaGallery(this.ImageFiles.IndexOf(imageViewModel) + offset);
        }

        private async Task DoClearImages()
        {
            if (this.ImageFiles != null)
            {
                // Items are removed one at a time from a copy, so the observable collection raises
                // a change for each removal while it is being changed.
                foreach (var item in this.ImageFiles.ToList())
                {
                    this.ImageFiles.Remove(item);
                }
            }

            // When the company or the user profile is missing, that part of the key is empty.
            await Eltaria.Mobile.Core.Services.Cache.CacheService.Instance.ClearCacheAsync(
                $"{UgcDraftKey}{EltariaApp.Instance.CurrentCompany?.Id.ToString()}{EltariaApp.Instance.CurrentUserProfile?.User?.Id.ToString()}");
            this.VideoViewModel = null;
            await RaisePropertyChanged(() => this.ImageFiles);
            await this.RaisePropertyChanged(() => this.ShouldDisplayAddPictureButton);
        }

        private async Task DoShowNextStep()
        {
            // IsLoading blocks a second run, for example from a double tap, while the moderation
            // check is in progress.
            if (this.IsLoading)
                return;

            try
            {
                // Moderation is checked only when it is enabled and the device is connected. When
                // offline, the check is skipped.
                if (this.UgcModerationEnabled && ResilienceService.Instance.IsConnected)
                {
                    IsLoading = true;
                    // A failed check keeps the user on this step. The text checked is the
                    // mention-filled form.
                    if (!await ModerationHelper.CheckModerationTitleAndContent(this.Title, this._contentToSend))
                    {
                        IsLoading = false;
                        return;
                    }
                    IsLoading = false;
                }
                // Step 2 gets the live ImageFiles collection, not a copy, along with the share
                // settings, the caller type and any failed post. A null result means step 2
                // returned without publishing.
                var postingInfos = await Eltaria.Mobile.Core.Services.Navigation.NavigationService.Instance.Navigate<WriteContentStep2ViewModel, WriteContentStep2ViewModel.Navigation, PublishUgcMessage>(new WriteContentStep2ViewModel.Navigation(
                                                                                                                                                                               this.ImageFiles,
                                                                                                                                                                               this.IsShareSwitchVisible,
                                                                                                                                                                               this.ShareAllowed,
                                                                                                                                                                               Nav.ViewModelFromType,
                                                                                                                                                                               this.VideoViewModel,
                                                                                                                                                                               this.Title,
                                                                                                                                                                               this._contentToSend,
                                                                                                                                                                               Nav?.ContentCreationContext,
                                                                                                                                                                               Nav?.FailedUgc));

                if (postingInfos != null)
                {
                    // After a publish on iOS, every image and the video are deselected in the
                    // gallery client by file name.
                    if (EltariaApp.Instance.CurrentDevice.IsIos)
                    {
                        foreach (var mediaViewModel in ImageFiles)
                        {
                            XService.Instance.ImageGalleryClient.DeselectAsset(mediaViewModel.MediaInfos.Filename);
                        }

                        if (VideoViewModel?.MediaInfos != null)
                        {
                            XService.Instance.ImageGalleryClient.DeselectAsset(VideoViewModel.MediaInfos.Filename);
                        }
                    }

                    // Storing the message lets DoViewDisappeared, which runs after this close,
                    // send the user on to their contents.
                    _submittedUgcMessage = postingInfos;
                    await ((IMvxNavigationService)Eltaria.Mobile.Core.Services.Navigation.NavigationService.Instance).Close(this);
                }
            }
            catch (Exception e)
            {
                IsLoading = false;
                this.ManageViewModelException(e);
                if (!string.IsNullOrEmpty(e.Message))
                {
                    ToastMessagingService.Instance.SendToast(
                                                             this,
                                                             ToastMessageType.Error,
                                                             e.Message);
                }
                else
                {
                    ToastMessagingService.Instance.SendToast(
                                                             this,
                                                             ToastMessageType.Error,
                                                             EltariaApiErrorCodeHelper.GetApiErrorCode(e));
                }
            }
        }

        /// <summary>
        /// Unlike DoRemoveVideo, this only clears selection and drops the video. It leaves the
        /// gallery client, Nav.MediaInfos and the label untouched.
        /// </summary>
        public async Task DeleteVideo()
        {
            if (this.VideoViewModel == null)
            {
                return;
            }

            this.VideoViewModel.IsSelected = false;
            await RaisePropertyChanged(() => this.ShouldDisplayVideoSelected);

            VideoViewModel = null;
        }

        public Navigation Nav { get; set; }

        /// <summary>
        /// Everything else reads the navigation parameter through Nav.
        /// </summary>
        protected override void PrepareImpl(Navigation parameter) => this.Nav = parameter;

        private void RegisterEvents()
        {
            XService.Instance.ImageGalleryClient.MediasChosenFromGallery += this.ImageGalleryClientOnMediasChosenFromGallery;
            XService.Instance.ImageGalleryClient.PickerCanceled += this.ImageGalleryClientOnPickerCanceled;
        }

        private void UnregisterEnvents()
        {
            XService.Instance.ImageGalleryClient.MediasChosenFromGallery -= this.ImageGalleryClientOnMediasChosenFromGallery;
            XService.Instance.ImageGalleryClient.PickerCanceled -= this.ImageGalleryClientOnPickerCanceled;
        }

        public async Task InitializeLogic()
        {
            // Unsubscribing first means a repeated Initialize does not add the handlers twice.
            // Removing a handler that was never added has no effect on a C# event.
            this.UnregisterEnvents();

            this.RegisterEvents();

            this.ImageFiles = new ObservableCollection<UploadImageViewModel>();

            // A saved draft is removed from storage once loaded. Every later edit saves a fresh
            // one.
            this._currentUgcDraftModel = await UgcService.Instance.LoadAutoDraft();

            if (this._currentUgcDraftModel is not null)
            {
                await UgcService.Instance.RemoveAutoDraft(false);
            }

            this._currentUgcDraftModel ??= new UgcDraftModel();
            // A title of 150 characters or more is cut to its first 149. For example, a
            // 200-character title becomes 149 characters. Assigning it also saves the draft again.
            this.Title = this._currentUgcDraftModel?.Title?.Length >= 150
                ? this._currentUgcDraftModel.Title.Substring(0, 149)
                : this._currentUgcDraftModel?.Title;
            // The draft's mentions are put back into MentionBox before Content is assigned, so the
            // setter works with the restored mentions.
            if (this._currentUgcDraftModel.UserMentions != null)
            {
                MentionBox.Instance.UserMentions = this._currentUgcDraftModel.UserMentions;
            }
            // With the draft's mentions restored above, this computes _contentToSend and saves the
            // draft.
            this.Content = this._currentUgcDraftModel.Content;

            // On Android the passed medias are opened here. Other platforms open them in
            // DoViewAppeared.
            if (EltariaApp.Instance.CurrentDevice.IsDroid && Nav != null && Nav.MediaInfos.Safe().Any())
            {
                try
                {
                    await this.OpenMediasFromGallery(this.Nav.MediaInfos);
                }
                catch (Exception e)
                {
                    ToastMessagingService.Instance.SendToast(
                                                             this,
                                                             ToastMessageType.Error,
                                                             EmbeddedResources.Ugc.TxtOpenMediaErrorLabel);
                    AppLogger.Instance.TrackException(e);
                }
            }

            // Posting options come before the fields below, because a failed post overrides
            // ShareAllowed afterwards.
            await this.ManagePostingOptions();

            this.SetAddMediasLabel();

            this.UserProfileImageUrl = EltariaApp.Instance.CurrentUserProfile.User.PhotoUrl;
            this.UserProfileName = EltariaApp.Instance.CurrentUserProfile.User.DisplayName;
            this.SetVideoUploadContext();

            // A retried failed post replaces the images, video, title, body and share flag with
            // its saved values, overwriting what the draft restored. Each image's Parent is
            // pointed at this view model.
            if (this.Nav?.FailedUgc != null)
            {
                this.ImageFiles = new ObservableCollection<UploadImageViewModel>(this.Nav.FailedUgc.Images);
                await this.RaisePropertyChanged(() => this.ImageListVisible);
                await this.RaisePropertyChanged(() => this.ImageFiles);
                await this.RaisePropertyChanged(() => this.ShouldDisplayAddPictureButton);
                this.VideoViewModel = this.Nav.FailedUgc.Video;
                this.Title = this.Nav.FailedUgc.Title;
                this.Content = this.Nav.FailedUgc.Desc;
                this.ShareAllowed = this.Nav.FailedUgc.CanShare;
                foreach (var image in this.ImageFiles)
                {
                    image.Parent = this;
                }
            }
        }

        /// <summary>
        /// This is async void, so its errors never reach the caller. Opening failures are caught
        /// below and shown as a toast.
        /// </summary>
        private async void DoViewAppeared()
        {
            if (this.Nav == null)
                return;

            if (EltariaApp.Instance.CurrentDevice.IsDroid)
            {
                // On Android this step only shows the cut-images toast, once, and then clears the
                // flag.
                if (!this.Nav.ImagesWereCut)
                    return;

                ToastMessagingService.Instance.SendToast(
                                                         this,
                                                         ToastMessageType.Info,
                                                         string.Format(
                                                                       WriteContentStrings
                                                                           .TxtImagesWereCutLabel,
                                                                       15),
                                                         MvxMsgToast.ToastLength.Indefinite);

                Nav.ImagesWereCut = false;
            }
            else if (this.Nav.MediaInfos.Safe().Any())
            {
                try
                {
                    var displayTasks = new List<Task> { OpenMediasFromGallery(this.Nav.MediaInfos) };
                    await Task.WhenAll(displayTasks);
                }
                catch (Exception e)
                {
                    ToastMessagingService.Instance.SendToast(
                                                             this,
                                                             ToastMessageType.Error,
                                                             EmbeddedResources.Ugc.TxtOpenMediaErrorLabel);
                    AppLogger.Instance.TrackException(e);
                }
            }
        }

        private void DoViewDestroy()
        {
            this.UnregisterEnvents();
        }

        private async void DoViewDisappeared()
        {
            // Further navigation happens only after step 2 returned a message and the view closed.
            if (this._submittedUgcMessage == null)
                return;

            // The user is sent to MyContentsViewModel unless they came from that list or from the
            // failed posts list.
            if (Nav.ViewModelFromType != typeof(MyContentsViewModel) &&
                Nav.ViewModelFromType != typeof(FailedUGCsViewModel))
            {
                await ((IMvxNavigationService)Eltaria.Mobile.Core.Services.Navigation.NavigationService.Instance).Navigate<MyContentsViewModel>();
            }

            this._submittedUgcMessage = null;
        }

        protected async Task ManagePostingOptions()
        {
            try
            {

                var createContentInfos = await Eltaria.Mobile.Core.Services.Users.UserService.Instance.GetCreateContentInfos(this.CancellationToken);

                // When no info is returned, nothing changes, including the moderation flag.
                if (createContentInfos == null)
                    return;
                this.UgcModerationEnabled = createContentInfos.UgcModerationEnabled;
                if (EltariaApp.Instance?.CurrentCompany == null)
                    return;

                // Each share mode sets two flags: whether the switch is shown, and the starting
                // share value.
                switch (EltariaApp.Instance.CurrentCompany.UgcShareMode)
                {
                    case UgcShareMode.ShareIsEditableDefaultIsOn:
                        {
                            this.IsShareSwitchVisible = true;
                            this.ShareAllowed = true;
                            break;
                        }
                    case UgcShareMode.ShareIsEditableDefaultIsOff:
                        {
                            this.IsShareSwitchVisible = true;
                            this.ShareAllowed = false;
                            break;
                        }
                    case UgcShareMode.ShareIsAlwaysOn:
                        {
                            this.IsShareSwitchVisible = false;
                            this.ShareAllowed = true;
                            break;
                        }
                    case UgcShareMode.ShareIsAlwaysOff:
                        {
                            this.IsShareSwitchVisible = false;
                            this.ShareAllowed = false;
                            break;
                        }
                    default:
                        // An unknown mode throws here and is passed to ManageViewModelException
                        // below. In that case the share flags and IsTwitterTextVisible keep their
                        // previous values.
                        throw new ArgumentOutOfRangeException();
                }

                this.IsTwitterTextVisible = this.IsShareSwitchVisible;
            }
            catch (Exception e)
            {
                this.ManageViewModelException(e);
            }
        }

        /// <summary>
        /// This event handler is async void, so every error is caught here and only written to the
        /// console.
        /// </summary>
        private async void ImageGalleryClientOnMediasChosenFromGallery(object sender, MediasChosenFromGalleryEventArgs imageChosenFromGalleryEventArgs)
        {
            try
            {
                // With no media list, an empty collection is ensured. On iOS existing images are
                // also cleared, while Android keeps them.
                if (imageChosenFromGalleryEventArgs.MediasInfos == null)
                {
                    if (this.ImageFiles == null || !this.ImageFiles.Any())
                    {
                        this.ImageFiles = new ObservableCollection<UploadImageViewModel>();
                    }
                    else if (this.ImageFiles.Any())
                    {
                        if (EltariaApp.Instance.CurrentDevice.IsIos)
                        {
                            this.ImageFiles = new ObservableCollection<UploadImageViewModel>();
                        }
                    }

                    return;
                }

                // Android shows the cut-images toast as soon as the pick reports that images were
                // cut.
                if (imageChosenFromGalleryEventArgs.ImagesWereCut && EltariaApp.Instance.CurrentDevice.IsDroid)
                {
                    ToastMessagingService.Instance.SendToast(
                                                             this,
                                                             ToastMessageType.Info,
                                                             string.Format(
                                                                           WriteContentStrings
                                                                               .TxtImagesWereCutLabel,
                                                                           15),
                                                             MvxMsgToast.ToastLength.Indefinite);
                }

                // On iOS below 14, a pick without a video is compared with the current images by
                // file name. Each name found in only one of the two lists is looked up in
                // ImageFiles and removed if present. For example, current a,b and picked b,c give
                // a,c, so a is removed and c is not found.
                if (EltariaApp.Instance.CurrentDevice.IsIos &&
                    !EltariaApp.Instance.CurrentDevice.IsMinimumIOS14 &&
                    imageChosenFromGalleryEventArgs.MediasInfos.Safe().Any())
                {
                    if (!imageChosenFromGalleryEventArgs.MediasInfos.Safe().Any(m => m.MediaType == MediaCenterType.video))
                    {
                        var medias = imageChosenFromGalleryEventArgs.MediasInfos.Safe().Select(i => i.Filename).ToList();
                        var images = this.ImageFiles.Select(vm => vm.MediaInfos.Filename).ToList();

                        var unselected = medias.Except(images).Union(images.Except(medias));
                        foreach (var unselectedImage in unselected)
                        {
                            if (unselectedImage == null)
                            {
                                continue;
                            }

                            var image = this.ImageFiles.FirstOrDefault(i => i.MediaInfos.Filename == unselectedImage);
                            if (image != null)
                            {
                                this.ImageFiles.Remove(image);
                                await this.RaisePropertyChanged(() => this.ShouldDisplayAddPictureButton);
                            }
                        }
                    }
                }

                if (imageChosenFromGalleryEventArgs.MediasInfos.Safe().Any())
                {
                    // The remaining picked medias go through the shared opening path.
                    await this.OpenMediasFromGallery(imageChosenFromGalleryEventArgs.MediasInfos.Safe());
                }

                this.SetAddMediasLabel();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        private async Task OpenMediasFromGallery(IEnumerable<MediaInfos> mediaInfos)
        {
            try
            {
                // A second call made while a run is in progress returns without doing anything.
                if (!isAlreadyOpening)
                {
                    this.isAlreadyOpening = true;
                    var openingTasks = new List<Task>();
                    // New images are appended to this copy, and the whole list is sorted by Order
                    // before it replaces ImageFiles.
                    var mediasFiles = new List<UploadImageViewModel>(this.ImageFiles.Safe());

                    // On iOS 14 and above, numbering continues after the highest existing Order;
                    // an empty list starts at 0. Elsewhere it starts at 0.
                    var order = EltariaApp.Instance.CurrentDevice.IsMinimumIOS14
                                    ? (this.ImageFiles.OrderByDescending(img => img.Order).FirstOrDefault()?.Order + 1) ?? 0
                                    : 0;

                    // On Android, numbering starts at 1, or at the highest existing Order plus 1.
                    // For example, orders 1, 2 and 3 make the next image 4.
                    if (EltariaApp.Instance.CurrentDevice.IsDroid)
                    {
                        if (this.ImageFiles.Any())
                        {
                            order = (this.ImageFiles.OrderByDescending(vm => vm.Order).FirstOrDefault()?.Order ?? 0) + 1;
                        }
                        else
                        {
                            order = 1;
                        }
                    }

                    // The incoming sequence is turned into a list once, so the loop,
                    // Nav.MediaInfos and the cleanup below all see the same items.
                    var mediaInfoses = mediaInfos as IList<MediaInfos> ?? mediaInfos.ToList();
                    foreach (var mediaInfo in mediaInfoses.Safe())
                    {
                        // Files already listed by name are not opened again.
                        if (!this.ImageFiles.Safe().Select(vm => vm.MediaInfos.Filename).Contains(mediaInfo.Filename))
                        {
                            if (mediaInfo.MediaType == MediaCenterType.video)
                            {
                                // On Android an existing video is dropped first. On other
                                // platforms the new video simply replaces VideoViewModel.
                                if (EltariaApp.Instance.CurrentDevice.IsDroid)
                                {
                                    if (this.VideoViewModel != null)
                                    {
                                        await this.DeleteVideo();
                                    }
                                }

                                this.VideoViewModel = new UploadVideoViewModel(this, mediaInfo, MediaStyleSdo.Tn_Small);
                                openingTasks.Add(this.VideoViewModel.Thumbnail.OpenAsync());
                            }
                            else
                            {
                                var imageViewModel = new UploadImageViewModel(
                                                                              this,
                                                                              mediaInfo,
                                                                              MediaStyleSdo.Tn_Medium, order);
                                // Opening starts now but is awaited below, after the list has been
                                // published.
                                openingTasks.Add(imageViewModel.OpenAsync());
                                imageViewModel.Order = order;
                                mediasFiles.Add(imageViewModel);
                                order++;
                            }
                        }
                        else if (!EltariaApp.Instance.CurrentDevice.IsMinimumIOS14)
                        {
                            var image = this.ImageFiles.Safe().FirstOrDefault(v => v.MediaInfos.Filename == mediaInfo.Filename);
                            var index = this.ImageFiles.IndexOf(image);
                            this.ImageFiles[index].Order = order;
                            order++;
                        }
                    }

                    // OrderBy is stable, so images with equal Order keep their relative position.
                    this.ImageFiles = new ObservableCollection<UploadImageViewModel>(mediasFiles.OrderBy(img => img.Order));
                    await RaisePropertyChanged(() => this.ImageListVisible);
                    await this.RaisePropertyChanged(() => this.ImageFiles);
                    await this.RaisePropertyChanged(() => this.ShouldDisplayAddPictureButton);
                    // Nav.MediaInfos becomes this batch alone, not the union with medias opened
                    // earlier.
                    this.Nav.MediaInfos = mediaInfoses;
                    // While this is true, CanSend is false and the gallery cannot be opened.
                    this.IsUploadInProgress = true;
                    try
                    {
                        // Wait for all opening tasks to finish
                        await Task.WhenAll(openingTasks);
                        await RaisePropertyChanged(() => this.ImageFiles);
                    }
                    catch (OperationCanceledException e)
                    {
                        AppLogger.Instance.TrackException(e);
                        foreach (var imageViewModel in this.ImageFiles.Safe().Where(i => mediaInfoses.Safe().Select(im => im.Filename).Contains(i.MediaInfos.Filename)).ToList())
                        {
                            this.ImageFiles.Safe().Remove(imageViewModel);
                        }

                        await this.RaisePropertyChanged(() => this.ShouldDisplayAddPictureButton);
                    }
                    catch (AggregateException e)
                    {
                        AppLogger.Instance.TrackException(e);
                        foreach (var imageViewModel in this.ImageFiles.Safe().Where(i => mediaInfoses.Safe().Select(im => im.Filename).Contains(i.MediaInfos.Filename)).ToList())
                        {
                            this.ImageFiles.Safe().Remove(imageViewModel);
                        }

                        await this.RaisePropertyChanged(() => this.ShouldDisplayAddPictureButton);
                    }
                    catch (Exception e)
                    {
                        AppLogger.Instance.TrackException(e);
                        ToastMessagingService.Instance.SendToast(
                                                                 this,
                                                                 ToastMessageType.Error,
                                                                 EmbeddedResources.UserPublishing.TxtUploadFailedLabel);
                        foreach (var imageViewModel in
                                 this.ImageFiles.Where(i => mediaInfoses.Safe().Select(im => im.Filename).Contains(i.MediaInfos.Filename)).ToList())
                        {
                            this.ImageFiles.Remove(imageViewModel);
                        }

                        await this.RaisePropertyChanged(() => this.ShouldDisplayAddPictureButton);
                    }
                    finally
                    {
                        // Both flags are reset whatever the outcome, so later picks can open
                        // medias again.
                        this.IsUploadInProgress = this.isAlreadyOpening = false;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// A canceled pick leaves the current medias as they are.
        /// </summary>
        private void ImageGalleryClientOnPickerCanceled(object sender, EventArgs eventArgs)
        {
        }

        private void SetAddMediasLabel()
        {
            // Once a video exists, the label offers pictures only, since this view model holds a
            // single video.
            if (this.VideoViewModel != null)
            {
                AddMediasLabel = EmbeddedResources.Ugc.TxtUgcAddPictureLabel;
            }
            else if (this.Nav.ContentCreationContext != null &&
                     this.Nav.ContentCreationContext.DisplayUgcVideo)
            {
                AddMediasLabel = EmbeddedResources.Ugc.TxtUgcAddPictureOrVideoLabel;
            }
            else
            {
                AddMediasLabel = EmbeddedResources.Ugc.TxtUgcAddPictureLabel;
            }
        }

        private void SetVideoUploadContext()
        {
            try
            {
                // Nothing is set up when there is no creation context. This method reads Nav
                // without a null check.
                if (this.Nav.ContentCreationContext != null)
                {
                    this.VideoListLanguages = this.Nav.ContentCreationContext.VideoPossibleSpokenLanguages.ToList();
                    var hasMedia = this.Nav.MediaInfos.Safe().Any(m => m.MediaType == MediaCenterType.video) ||
                                   this.Nav.FailedUgc?.Video != null;
                    // The language selector is shown only when the context asks for a video
                    // language, a video exists in Nav medias or in the failed post, and at least
                    // one language is listed.
                    this.ShowVideoLanguageSelector = this.Nav.ContentCreationContext.ShouldAskVideoLanguage &&
                                                     hasMedia && this.VideoListLanguages.Safe().Any();

                    if (this.Nav.FailedUgc?.Video != null)
                    {
                        // For a retried post, the language is taken from the saved video language
                        // and matched by ShortId; no match gives null. Otherwise the helper picks
                        // one from the list. Either assignment also saves the draft.
                        var ugcContent = this.Nav.FailedUgc.PublishMessage.NewUgcContent as UserPhotoVideoContentCreationSdo;
                        this.SelectedDisplayLanguage = this.VideoListLanguages.Safe()
                                                           .FirstOrDefault(l => l.ShortId ==
                                                                                ugcContent?.VideoSpokenLanguage);
                    }
                    else
                    {
                        this.SelectedDisplayLanguage = UserHelper.GetUserCurrentLanguageSdo(string.Empty, VideoListLanguages);
                    }
                }
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        /// <summary>
        /// Only positions change; each item's Order stays as it was, and OpenMediasFromGallery
        /// sorts by Order whenever it rebuilds the list.
        /// </summary>
        public void SwapItems(int fromPosition, int toPosition)
        {
            this.ImageFiles.Move(fromPosition, toPosition);
        }

        public override async Task Close()
        {
            // When MentionBox reports that it handled the back press, nothing else happens.
            // Otherwise the user is asked to confirm losing their changes.
            if (!MentionBox.Instance.OnBackPressed())
            {
                var exitConfirmation =
                    await Eltaria.Mobile.Core.Services.Navigation.NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation, BoolResult>(new GenericConfirmRemoveViewModel.Navigation(
                                                                                                                                                   EmbeddedResources.Ugc.TxtChangesLostLabel,
                                                                                                                                                   EmbeddedResources.Ugc.TxtChangesLostConfirmLabel,
                                                                                                                                                   EmbeddedResources.Ugc.TxtChangesLostCancelLabel,
                                                                                                                                                   lightDismiss: true));
                // Only an explicit yes clears the images and the cached draft, removes the
                // autosave, drops the video and closes. A dismissal gives null, and the view stays
                // open.
                if (exitConfirmation != null && exitConfirmation.Value)
                {
                    await ClearImagesCommand.ExecuteAsync();
                    await Services.Ugc.UgcService.Instance.RemoveAutoDraft(true);
                    await DeleteVideo();
                    await ((IMvxNavigationService)Eltaria.Mobile.Core.Services.Navigation.NavigationService.Instance).Close(this);
                }
            }
        }

        /// <summary>
        /// One constructor starts a post from picked medias, with a flag telling whether images
        /// were cut. The other retries a failed post, and in that case MediaInfos stays null.
        /// </summary>
        public class Navigation
        {
            public Navigation(IEnumerable<MediaInfos> mediaInfos, Type viewModelFromType,
                              CreateContentInfosSdo context, bool imagesWereCut = false)
            {
                ContentCreationContext = context;
                MediaInfos = mediaInfos;
                ImagesWereCut = imagesWereCut;
                ViewModelFromType = viewModelFromType;
            }

            public Navigation(FailedUgcItemViewModel failedUgc, Type viewModelFromType, CreateContentInfosSdo context)
            {
                ContentCreationContext = context;
                ViewModelFromType = viewModelFromType;
                FailedUgc = failedUgc;
            }

            public CreateContentInfosSdo ContentCreationContext { get; set; }

            public IEnumerable<MediaInfos> MediaInfos { get; set; }
            public FailedUgcItemViewModel FailedUgc { get; set; }
            /// <summary>
            /// When this is set, DoViewAppeared on Android shows the cut-images toast once and then
            /// clears it.
            /// </summary>
            public bool ImagesWereCut { get; set; }
            /// <summary>
            /// DoViewDisappeared compares this with MyContentsViewModel and FailedUGCsViewModel to
            /// decide whether to navigate to the user's contents.
            /// </summary>
            public Type ViewModelFromType { get; set; }

            public object Intent { get; set; }
        }
    }
}
