/*
 * Drives the first screen for sharing a link as user content. It starts from a URL, a saved draft
 * or a failed upload passed in through Navigation, fetches the page's metadata to prefill title,
 * description and preview image, and lets the user edit these, attach one image and see the
 * sharing options. Title and content edits are copied into the UgcDraftModel and saved as an auto
 * draft in the background. PrepareImpl must store Nav before InitializeLogic runs, and
 * InitializeLogic subscribes gallery events that ViewDestroy removes. ShowNextStep can run a
 * moderation check and then opens step 2; Close asks for confirmation and deletes the auto draft
 * before leaving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Ugc;
using Eltaria.DataObject.ChannelField.Apply;
using Eltaria.DataObject.Content.UserContent;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Polly.Utilities;
using Eltaria.DataObject;
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.Company.CopSettings.Enums;
using Eltaria.DataObject.Content;
using Eltaria.DataObject.Content.Ugc;
using Eltaria.DataObject.Content.UserContent;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Minisite;
using Eltaria.DataObject.Signup.Signup;
using Eltaria.DataObject.User;
using Eltaria.DataObject.WebAPI.ApiResponses.Content.Api;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Messages;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Controls;
using Eltaria.Mobile.Core.Controls.MentionBox;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Image;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.MvvmCrossElements.Contents;
using Eltaria.Mobile.Core.MvvmCrossElements.Menu;
using Eltaria.Mobile.Core.MvvmCrossElements.Navigation;
using Eltaria.Mobile.Core.Services.FeedAggregation.MessageListeningManager;
using Eltaria.Mobile.Core.Services.Media;
using Eltaria.Mobile.Core.Services.Navigation;
using static Eltaria.Mobile.Core.Services.Navigation.NavigationResults;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.Text;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Channel;
using Eltaria.Mobile.Core.ViewModels.Content;
using Eltaria.Mobile.Core.ViewModels.Content.Ugc;
using Eltaria.Mobile.Core.ViewModels.Dialogs;
using Eltaria.Mobile.Core.ViewModels.FailedUGCs;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.Core.ViewModels.User;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Core.Messenging.ShareUgc;

namespace Eltaria.Mobile.Core.ViewModels.Ugc.Link
{
    /// <summary>
    /// Closes with BoolResult(true) only after step 2 has returned a publish message; the
    /// Navigation parameter holds either a URL with an optional saved draft, or a failed upload
    /// item.
    /// </summary>
    public class ShareLinkStep1ViewModel : BaseViewModel<ShareLinkStep1ViewModel.Navigation, BoolResult>,
        ICancelImagePickingViewModel

    {
        #region Properties

        /// <summary>
        /// Set true once page metadata has been applied or a failed upload has been restored; stays
        /// false when the metadata call returns null.
        /// </summary>
        private bool _ogTagsDidLoad;
        private string _userProfileImageUrl;
        private string _userProfileName;
        private string _title;
        /// <summary>
        /// Content with user mentions filled in by FillCommentWithMentions; this value, not
        /// Content, is what moderation and step 2 receive.
        /// </summary>
        private string _contentToSend;
        private string _content;
        private UploadImageViewModel _imageFile;
        private bool _isUploadInProgress;
        private bool _isTwitterTextVisible;
        private bool _isShareSwitchVisible;
        private bool _shareAllowed;
        private string _link;
        /// <summary>
        /// The draft that the Title, Content and Link setters write into, and that is saved as the
        /// auto draft.
        /// </summary>
        private UgcDraftModel _ugcDraft;
        private bool _ugcModerationEnabled;
        /// <summary>
        /// Metadata result kept after GetOgTags so its language and article video URL can be passed
        /// to step 2.
        /// </summary>
        private UrlInfos _urlInfos;

        /// <summary>
        /// Raised when inserting mentions fails and again at the end of InitializeLogic, so the
        /// view can refresh its mention input.
        /// </summary>
        public event EventHandler MentionsCleaned;

        #endregion

        #region NavigationOverrides

        public override void ViewAppeared()
        {
            // Runs each time the view appears, so the bottom navigation stays hidden even when
            // returning from another screen.
            this.IsBottomNavigationVisible(false);
        }

        public override async Task Initialize()
        {
            await InitializeLogic();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // The gallery client is reached through the shared XService instance, so these
            // handlers must be removed here or it keeps calling this view model after the view is
            // gone.
            base.ViewDestroy(viewFinishing);

            XService.Instance.ImageGalleryClient.MediasChosenFromGallery -=
                ImageGalleryClientOnImagesChosenFromGallery;
            XService.Instance.ImageGalleryClient.PickerCanceled -= ImageGalleryClientOnPickerCanceled;
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each read of these properties builds a new command instance around the same private
        /// method.
        /// </summary>
        public IMvxCommand ShowMediaChooserCommand => new MvxCommand(ShowMediaChooser);
        public IMvxCommand TakePictureCommand => new MvxCommand(TakePicture);
        public IMvxCommand AddImageCommand => new MvxCommand(AddImage);
        public IMvxCommand<UploadImageViewModel> RemoveImageCommand => new MvxCommand<UploadImageViewModel>(RemoveImage);
        public IMvxAsyncCommand ShowMediaGalleryCommand => new MvxAsyncCommand(ShowMediaGallery);
        public IMvxAsyncCommand ShowNextStepCommand => new MvxAsyncCommand(ShowNextStep);

        #endregion

        #region IsVisibleComputations

        public bool IsImageVisible => ImageFile != null;
        /// <summary>
        /// Every input is re-raised by a setter: Title, Content, ImageFile and IsUploadInProgress
        /// all raise CanSend when they change.
        /// </summary>
        public bool CanSend => !(IsUploadInProgress) && Title.IsNotNullOrWhiteSpace() && Content.IsNotNullOrWhiteSpace();
        public bool IsAddImageButtonVisible => ImageFile == null;

        #endregion

        #region NotifyPropertyChangedProperties

        public bool OgTagsDidLoad
        {
            get => _ogTagsDidLoad;
            set
            {
                // Skips SetProperty when the value is unchanged, so no change notification is
                // raised for a repeated assignment.
                if (_ogTagsDidLoad != value)
                {
                    SetProperty(ref _ogTagsDidLoad, value);
                }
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
            set => SetProperty(ref _userProfileName, value, nameof(UserProfileName));
        }

        public string Title
        {
            get => _title;
            set
            {
                // Runs only on a real change: the draft title is updated, Title and CanSend are
                // raised, and the auto draft save is started on a background task without being
                // awaited.
                if (_title != value)
                {
                    if (UgcDraft != null)
                    {
                        UgcDraft.Title = value;
                    }

                    _title = value;
                    RaisePropertyChanged(() => Title);
                    RaisePropertyChanged(() => CanSend);

                    if (_ugcDraft != null)
                    {
                        _ugcDraft.Title = _title;
                        Task.Run((() => UgcService.Instance.SaveAutoDraft(_ugcDraft)));
                    }
                }
            }
        }

        public string Content
        {
            get => _content;
            set
            {
                // The expanded text depends on the shared MentionBox state at the moment of
                // assignment; with no mentions, _contentToSend is simply the typed text, e.g.
                // "hello" stays "hello".
                if (_content != value)
                {
                    _content = value;

                    IList<UserMention> mentions = MentionBox.Instance.UserMentions;

                    if (mentions != null && mentions.Any())
                    {
                        try
                        {
                            _contentToSend = _content.FillCommentWithMentions(mentions);
                        }
                        catch (Exception)
                        {
                            // In this failure path the mention box is reset, an error toast is
                            // shown, and the raw text plus the old mention list go into the draft.
                            // The setter then returns before raising Content or CanSend and before
                            // updating _contentToSend, so that field keeps its previous value.
                            MentionBox.Instance.Reset();
                            var message = PostStrings.FailedToAddMentions;
                            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, message);
                            IsBusy = false;
                            MentionsCleaned?.Invoke(this, new EventArgs());

                            _ugcDraft.Content = _content;
                            _ugcDraft.UserMentions = mentions;

                            Task.Run(async () =>
                            {
                                await UgcService.Instance.SaveAutoDraft(_ugcDraft);
                            });

                            return;
                        }
                    }
                    else
                    {
                        _contentToSend = _content;
                    }

                    // The normal path stores both the typed text and the current mentions in the
                    // draft, so a saved draft can restore the mentions later.
                    if (UgcDraft != null)
                    {
                        UgcDraft.Content = _content;

                        UgcDraft.UserMentions = mentions;
                    }

                    RaisePropertyChanged(() => Content);
                    RaisePropertyChanged(() => CanSend);
                }
            }
        }

        public UploadImageViewModel ImageFile
        {
            get => _imageFile;
            set
            {
                // The visibility flags and CanSend all derive from ImageFile, so they are raised
                // after every assignment, including null.
                SetProperty(ref _imageFile, value);

                RaisePropertyChanged(() => IsAddImageButtonVisible);
                RaisePropertyChanged(() => IsImageVisible);
                RaisePropertyChanged(() => CanSend);
            }
        }

        public bool IsUploadInProgress
        {
            get => _isUploadInProgress;
            private set
            {
                // CanSend includes this flag, so it is raised together with it.
                SetProperty(ref _isUploadInProgress, value);
                RaisePropertyChanged(() => CanSend);
            }
        }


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

        public string Link
        {
            get => _link;
            set
            {
                // Writes into UgcDraft before storing the value, so the draft must already exist;
                // InitializeLogic creates or assigns it before setting Link.
                UgcDraft.Url = value;
                SetProperty(ref _link, value);
            }
        }

        public UgcDraftModel UgcDraft
        {
            get => _ugcDraft;
            set => SetProperty(ref _ugcDraft, value);
        }

        public bool UgcModerationEnabled
        {
            get => _ugcModerationEnabled;
            set => SetProperty(ref _ugcModerationEnabled, value);
        }

        #endregion

        public Navigation Nav { get; set; }

        protected override void PrepareImpl(Navigation parameter)
        {
            // MvvmCross calls Prepare before Initialize, so Nav is available when InitializeLogic
            // reads it.
            Nav = parameter;
        }

        public async Task InitializeLogic()
        {
            // With no saved draft, a fresh draft is created and seeded with the URL. Otherwise the
            // saved draft instance itself is reused, so later edits write straight into it.
            if (Nav?.BookmarkedInfos == null)
            {
                UgcDraft = new UgcDraftModel();
                Link = Nav?.Url;
            }
            else
            {
                UgcDraft = Nav?.BookmarkedInfos;
            }

            // Resetting, removing and then adding leaves exactly one subscription of each handler,
            // even if initialization runs again on the same instance.
            XService.Instance.ImageGalleryClient.ResetEventSubscriptions();
            XService.Instance.ImageGalleryClient.MediasChosenFromGallery -=
                ImageGalleryClientOnImagesChosenFromGallery;
            XService.Instance.ImageGalleryClient.PickerCanceled -= ImageGalleryClientOnPickerCanceled;
            XService.Instance.ImageGalleryClient.MediasChosenFromGallery +=
                ImageGalleryClientOnImagesChosenFromGallery;
            XService.Instance.ImageGalleryClient.PickerCanceled += ImageGalleryClientOnPickerCanceled;

            // Order matters here. Posting options set ShareAllowed first, then GetOgTags fills
            // Title, Content and ImageFile from the page. The saved-draft and failed-upload blocks
            // below run afterwards and overwrite those values.
            await ManagePostingOptions();
            await GetOgTags(Nav?.Url);

            if (Nav?.BookmarkedInfos != null)
            {
                Link = Nav.BookmarkedInfos.Url;
                Title = Nav.BookmarkedInfos.Title;
                Content = Nav.BookmarkedInfos.Content;
                // For a saved draft, its stored share choice replaces the default that
                // ManagePostingOptions derived from the company mode.
                ShareAllowed = UgcDraft.IsShareAllowed;

                if (Nav.BookmarkedInfos.UserMentions != null)
                {
                    MentionBox.Instance.UserMentions = Nav.BookmarkedInfos.UserMentions;
                }

                // Create-content info is fetched again to check the channels. If any selected
                // channel is missing from the Link type's available channels, compared by Id, the
                // whole selection is cleared; e.g. selected {1,2} with available {1,3} becomes an
                // empty list.
                var content = await UserService.Instance.GetCreateContentInfos(CancellationToken);

                var ugcSettings = content?.UgcSettings
                    ?.FirstOrDefault(s => s.Key == CreateContentUgcTypeSdo.Link)
                    .Value;

                if (ugcSettings != null
                    && ! ugcSettings.AvailableChannels.ContainsAllItems(UgcDraft.SelectedChannels.ToList(),
                        new GenericComparer<ChannelSdo>(c => new { c.Id })))
                {
                    UgcDraft.SelectedChannels = new List<ChannelSdo>();
                }

                // The saved draft's image URL replaces any image taken from the page metadata.
                ImageFile = new UploadImageViewModel(this, Nav.BookmarkedInfos.ImageUrl,
                    MediaStyleSdo.OpenGraph);
            }
            else
            {
                // A fresh draft records the share default chosen by ManagePostingOptions.
                UgcDraft.IsShareAllowed = ShareAllowed;
            }

            MentionsCleaned?.Invoke(this, new EventArgs());

            UserProfileImageUrl = EltariaApp.Instance.CurrentUserProfile.User.PhotoUrl;
            UserProfileName = EltariaApp.Instance.CurrentUserProfile.User.DisplayName;

            // A failed upload is restored last, so its title, description, thumbnail and the URL
            // from its publish message win. Navigation built from a failed item has no Url, so
            // GetOgTags returned early and loaded nothing before this.
            if (Nav?.FailedUgc != null)
            {
                Title = Nav.FailedUgc.Title;
                Content = Nav.FailedUgc.Desc;
                ImageFile = Nav.FailedUgc.ThumbnailImage;

                var externalUgc = Nav.FailedUgc.PublishMessage?.NewUgcContent as UserExternalContentCreationSdo;
                UgcDraft.Url = externalUgc.ContentUrl;

                OgTagsDidLoad = true;
            }
        }

        private async Task GetOgTags(string url)
        {
            // A null or empty URL skips the fetch entirely and leaves IsLoading untouched.
            if (url.IsNullOrEmpty())
            {
                return;
            }

            try
            {
                IsLoading = true;
                // The metadata result goes through the Title and Content setters after trimming,
                // so it also updates the draft. A blank image clears ImageFile; otherwise the
                // image is wrapped as an OpenGraph upload view model.
                _urlInfos = await UgcService.Instance.GetUrlInfosAsync(url, CancellationToken);

                if (_urlInfos != null)
                {
                    Title = _urlInfos.Title?.Trim();
                    Content = _urlInfos.Description?.Trim();
                    if (_urlInfos.Image.IsNotNullOrWhiteSpace())
                    {
                        ImageFile = new UploadImageViewModel(this, _urlInfos.Image, MediaStyleSdo.OpenGraph);
                    }
                    else
                    {
                        ImageFile = null;
                    }

                    OgTagsDidLoad = true;
                    await RaisePropertyChanged(() => CanSend);
                }

                IsLoading = false;
            }
            catch (Exception exception)
            {
                // Failures are handed to ManageViewModelException. IsLoading is reset on both the
                // success and the failure path, so the busy state does not stick.
                ManageViewModelException(exception);
                IsLoading = false;
            }
        }

        private async void ImageGalleryClientOnImagesChosenFromGallery(object sender,
            MediasChosenFromGalleryEventArgs imageChosenFromGalleryEventArgs)
        {
            // Only the first chosen media item is used; an empty or null list is ignored.
            if (! imageChosenFromGalleryEventArgs.MediasInfos.Safe().Any())
            {
                return;
            }

            var mediaInfo = imageChosenFromGalleryEventArgs.MediasInfos.Safe().FirstOrDefault();

            if (mediaInfo == null)
            {
                return;
            }

            // Picking the file that is already attached, matched by filename, does nothing, so it
            // is not reopened.
            if (ImageFile?.MediaInfos != null && ImageFile.MediaInfos.Filename == mediaInfo.Filename)
            {
                return;
            }

            var uploadViewModel = new UploadImageViewModel(this, mediaInfo, MediaStyleSdo.OpenGraph);
            // The new view model is opened before it is assigned, so ImageFile changes only once
            // the media is prepared.
            await uploadViewModel.OpenAsync();
            ImageFile = uploadViewModel;
        }

        private void ImageGalleryClientOnPickerCanceled(object sender, EventArgs eventArgs)
        {
        }

        /// <summary>
        /// Applies only when create-content info has Link settings and a current company exists;
        /// otherwise the share properties keep their defaults. Each UgcShareMode sets the switch
        /// visibility and its default, e.g. ShareIsEditableDefaultIsOff shows the switch turned
        /// off. An unknown mode throws, and the catch below handles it with the values left
        /// unchanged.
        /// </summary>
        protected async Task ManagePostingOptions()
        {
            try
            {
                var content = await UserService.Instance.GetCreateContentInfos(CancellationToken);

                var ugcSettings = content?.UgcSettings
                    ?.FirstOrDefault(s => s.Key == CreateContentUgcTypeSdo.Link).Value;

                if (ugcSettings != null)
                {
                    UgcModerationEnabled = content.UgcModerationEnabled;

                    if (EltariaApp.Instance?.CurrentCompany != null)
                    {
                        switch (EltariaApp.Instance.CurrentCompany.UgcShareMode)
                        {
                            case UgcShareMode.ShareIsEditableDefaultIsOn:
                                IsShareSwitchVisible = true;
                                ShareAllowed = true;
                                break;
                            case UgcShareMode.ShareIsEditableDefaultIsOff:
                                IsShareSwitchVisible = true;
                                ShareAllowed = false;
                                break;
                            case UgcShareMode.ShareIsAlwaysOn:
                                IsShareSwitchVisible = false;
                                ShareAllowed = true;
                                break;
                            case UgcShareMode.ShareIsAlwaysOff:
                                IsShareSwitchVisible = false;
                                ShareAllowed = false;
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }

                        // The Twitter text is visible exactly when the share switch is.
                        IsTwitterTextVisible = IsShareSwitchVisible;
                    }
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        private async void ShowMediaChooser()
        {
            // Opens the chooser and waits for its result. Only TakePicture and Pictures are acted
            // on; a null or any other result does nothing.
            var chooserResult = await NavigationService.Instance
                .Navigate<MediaChooserViewModel, MediaChooserViewModel.Navigation, MediaTypeNavigationResult>(
                    new MediaChooserViewModel.Navigation(false, true, false, false, false));

            switch (chooserResult?.Value)
            {
                case MediaType.TakePicture:
                    TakePictureCommand.Execute();
                    break;
                case MediaType.Pictures:
                    AddImageCommand.Execute();
                    break;
            }
        }

        private void TakePicture()
        {
            // Opens the gallery with both camera capture and video allowed.
            XService.Instance.ImageGalleryClient.ShowImageGallery(viewModelSourceType: typeof(ShareLinkStep1ViewModel), allowVideo: true,
                allowTakingPicture: true);
        }

        private void AddImage()
        {
            // Video is allowed on Android, or on iOS when the device is not flagged
            // IsMinimumIOS14; e.g. an iOS device flagged as 14 or later gets false.
            var canRetrieveVideo = (EltariaApp.Instance.CurrentDevice.IsIos && !EltariaApp.Instance.CurrentDevice.IsMinimumIOS14) || EltariaApp.Instance.CurrentDevice.IsDroid;
            XService.Instance.ImageGalleryClient.ShowImageGallery(viewModelSourceType: typeof(ShareLinkStep1ViewModel), allowVideo: canRetrieveVideo);
        }

        private void RemoveImage(UploadImageViewModel imageViewModel)
        {
            // Does nothing while the image is still loading or when no image is passed. On iOS,
            // the removed asset is also deselected in the gallery client by filename.
            if (imageViewModel?.IsLoading == false)
            {
                ImageFile = null;

                if (EltariaApp.Instance.CurrentDevice.IsIos && imageViewModel.MediaInfos != null)
                {
                    XService.Instance.ImageGalleryClient.DeselectAsset(imageViewModel.MediaInfos.Filename);
                }
            }
        }

        private async Task ShowMediaGallery()
        {
            // Reads ImageFile without a null check, so this path expects an image to be attached.
            if (ImageFile.IsLoading)
            {
                return;
            }

            // Shows the single image full screen with a delete button; the rotate button appears
            // only when the image still needs upload.
            var navResult =
                await NavigationService
                    .Instance.Navigate<MediaGalleryViewModel, MediaGalleryViewModel.Navigation, MediaGalleryResult>(
                        new MediaGalleryViewModel.Navigation(new List<UploadImageViewModel> { ImageFile },
                            video: null,
                            new MediaGalleryParametersBuilder()
                                .FullScreenOnly(true)
                                .InitialIndex(0)
                                .ShowDeleteButton(true)
                                .ShowRotateButton(ImageFile.NeedsUpload)
                                .Build()));

            // A deletion result detaches the image. A transformation result writes each
            // transformation's resulting media and angle, cast to int, into ImageFile, so with
            // several transformations the last one wins.
            if (navResult.Type == MediaGalleryResultType.Deletion)
            {
                ImageFile = null;
                return;
            }

            if (navResult.Type == MediaGalleryResultType.Transformation)
            {
                if (navResult is MediaGalleryTransformationResult transformationResult)
                {
                    foreach (var transformation in
                        transformationResult.Transformations)
                    {
                        ImageFile.Image = transformation.Value.ResultingMedia;
                        ImageFile.MediaDescription.Attributes.ImageRotationAngle =
                            (int)transformation.Value.Value;
                    }
                }
            }
        }

        private async Task ShowNextStep()
        {
            // The IsLoading guard ignores repeated taps while a moderation check or metadata load
            // is still running.
            if (IsLoading)
            {
                return;
            }

            try
            {
                // Moderation is checked only when it is enabled and the device is connected;
                // offline, the check is skipped and navigation proceeds. A rejected check stops
                // here with IsLoading reset.
                if (UgcModerationEnabled
                && ResilienceService.Instance.IsConnected)
                {
                    IsLoading = true;
                    if (!await ModerationHelper.CheckModerationTitleAndContent(Title, _contentToSend))
                    {
                        IsLoading = false;
                        return;
                    }
                    IsLoading = false;
                }

                // Step 2 receives the draft, share switch visibility, page language, image,
                // article video URL, origin view model type, title, mention-expanded content and
                // any failed item, and it returns the publish message.
                var message = await NavigationService.Instance.Navigate<ShareLinkStep2ViewModel, ShareLinkStep2ViewModel.Navigation, PublishUgcMessage>(
                    new ShareLinkStep2ViewModel.Navigation(UgcDraft, IsShareSwitchVisible, _urlInfos?.Language, ImageFile, _urlInfos?.ArticleVideoUrl, Nav?.ViewModelFromType, Title, _contentToSend, Nav?.FailedUgc));

                // A non-null message means step 2 completed. The attached asset is deselected,
                // this screen closes with true, and MyContents opens unless the content was a
                // bookmark or the flow started from MyContents or FailedUGCs.
                if (message != null)
                {
                    if (ImageFile?.MediaInfos != null)
                    {
                        XService.Instance.ImageGalleryClient.DeselectAsset(ImageFile.MediaInfos.Filename);
                    }

                    await NavigationService.Instance.Close(this, new BoolResult(true));

                    if (Nav.ViewModelFromType != typeof(MyContentsViewModel)
                     && ! message.IsBookmark
                     && Nav.ViewModelFromType != typeof(FailedUGCsViewModel))
                    {
                        await NavigationService.Instance.Navigate<MyContentsViewModel>();
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure resets loading, passes through ManageViewModelException and shows a
                // toast with the API error code; on iOS the toast is short and shown at the top.
                IsLoading = false;
                ManageViewModelException(e);

                if (EltariaApp.Instance.CurrentDevice.IsIos)
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error,
                        EltariaApiErrorCodeHelper.GetApiErrorCode(e), MvxMsgToast.ToastLength.Short,
                        ToastDestination.Top);
                }
                else
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error,
                        EltariaApiErrorCodeHelper.GetApiErrorCode(e));
                }
            }
        }

        public override async Task Close()
        {
            // When the mention box handles the back press, that is all that happens. Otherwise a
            // confirmation asks whether the changes may be lost.
            if (!MentionBox.Instance.OnBackPressed())
            {
                var result = await NavigationService.Instance
                    .Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation, BoolResult>(
                        new GenericConfirmRemoveViewModel.Navigation(EmbeddedResources.Ugc.TxtChangesLostLabel,
                            EmbeddedResources.Ugc.TxtChangesLostConfirmLabel, EmbeddedResources.Ugc.TxtChangesLostCancelLabel));

                // Only an explicit true removes the auto draft and closes the screen; a cancel or
                // a null result leaves the screen open with the draft kept.
                if (result != null && result.Value)
                {
                    await UgcService.Instance.RemoveAutoDraft();

                    await base.Close();
                }
            }
        }

        /// <summary>
        /// Carries either a URL with an optional saved draft, or a failed upload item; the second
        /// constructor leaves Url and BookmarkedInfos null, which InitializeLogic treats as a fresh
        /// draft with no metadata fetch.
        /// </summary>
        public class Navigation
        {
            public Navigation(string url, Type viewModelFromType, UgcDraftModel bookmarkedInfos = null)
            {
                Url = url;
                ViewModelFromType = viewModelFromType;
                BookmarkedInfos = bookmarkedInfos;
            }

            public Navigation(FailedUgcItemViewModel failedUgc, Type viewModelFromType)
            {
                ViewModelFromType = viewModelFromType;
                FailedUgc = failedUgc;
            }

            public string Url { get; set; }
            public Type ViewModelFromType { get; set; }
            public UgcDraftModel BookmarkedInfos { get; set; }

            public FailedUgcItemViewModel FailedUgc { get; set; }
        }
    }
}
