/*
 * Shared view-model logic for attaching one image to an external comment. The user picks camera or
 * gallery on a chooser screen, and the gallery client's events deliver the chosen image into
 * SelectedMedias. The selection or a comment's images can be previewed full screen, and the
 * selection can be uploaded to get back its short id. Subclasses call RegisterEvents before
 * opening a picker and UnregisterEvents afterwards; the handlers toggle ShouldShowImageBtn so the
 * add button hides while an image is pending. The generic subclasses only add MvvmCross Prepare
 * plumbing that forwards to PrepareImpl.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.MediaLibrary;
using Eltaria.DataObject.SocialNetwork.Comment;
using Eltaria.DataObject.WebAPI.ApiResponses.ExternalComments;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Models.Upload;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Image;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.Ugc;
using Eltaria.Mobile.Core.ViewModels.Upload;

namespace Eltaria.Mobile.Core.ViewModels.Share.ExternalComment
{
    public class ExternalCommentBaseViewModel : BaseViewModel
    {
        private bool _isLoadingNext;
        private string _errorLabel;
        private bool _shouldShowImageBtn;
        private MvxObservableCollection<UploadImageViewModel> _selectedMedias;
        private bool _closedPicker;

        /// <summary>
        /// These commands are expression-bodied properties, so every read of a property builds a
        /// new command instance.
        /// </summary>
        public IMvxAsyncCommand<ExternalCommentItemViewModel> ShowImageGalleryCommand => new MvxAsyncCommand<ExternalCommentItemViewModel>(DoShowImageGallery);
        public IMvxAsyncCommand ShowMediaChooserCommand => new MvxAsyncCommand(DoShowMediaChooser);
        public IMvxCommand TakePictureCommand => new MvxCommand(DoTakePicture);
        public IMvxAsyncCommand AddAttachmentCommand => new MvxAsyncCommand(DoAddAttachment);
        public IMvxCommand<UploadImageViewModel> RemoveSelectedImageCommand => new MvxCommand<UploadImageViewModel>(DoRemoveSelectedImage);
        public IMvxAsyncCommand<UploadImageViewModel> ShowSelectedMediaImage => new MvxAsyncCommand<UploadImageViewModel>(DoShowSelectedMediaImage);
        public bool IsLoadingNext
        {
            get => _isLoadingNext;
            set => SetProperty(ref _isLoadingNext, value);
        }
        public string ErrorLabel
        {
            get => _errorLabel;
            set => SetProperty(ref _errorLabel, value);
        }
        public bool ShouldShowImageBtn
        {
            get => _shouldShowImageBtn;
            set => SetProperty(ref _shouldShowImageBtn, value);
        }
        public bool ClosedPicker
        {
            get => _closedPicker;
            set => SetProperty(ref _closedPicker, value);
        }
        /// <summary>
        /// Replacing the collection raises ShouldDisplaySelectedMedia as well, because that
        /// property is derived from it; changes made inside the collection raise neither, which is
        /// why DoRemoveSelectedImage raises both by hand.
        /// </summary>
        public MvxObservableCollection<UploadImageViewModel> SelectedMedias
        {
            get => _selectedMedias;
            set
            {
                _selectedMedias = value;
                RaisePropertyChanged(() => SelectedMedias);
                RaisePropertyChanged(() => ShouldDisplaySelectedMedia);
            }
        }
        /// <summary>
        /// True only when the collection is non-null and has at least one item.
        /// </summary>
        public bool ShouldDisplaySelectedMedia => SelectedMedias?.Any() == true;

        /// <summary>
        /// ResetEventSubscriptions is called on the shared gallery client before this instance adds
        /// its two handlers; any exception goes to ManageViewModelException rather than to the
        /// caller.
        /// </summary>
        protected void RegisterEvents()
        {
            try
            {
                XService.Instance.ImageGalleryClient.ResetEventSubscriptions();
                XService.Instance.ImageGalleryClient.MediasChosenFromGallery += ImageGalleryClientOnMediasChosenFromGallery;
                XService.Instance.ImageGalleryClient.PickerCanceled += ImageGalleryClientOnPickerCanceled;
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        protected void UnregisterEvents()
        {
            try
            {
                XService.Instance.ImageGalleryClient.MediasChosenFromGallery -= ImageGalleryClientOnMediasChosenFromGallery;
                XService.Instance.ImageGalleryClient.PickerCanceled -= ImageGalleryClientOnPickerCanceled;
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// An async void event handler cannot surface exceptions to the raiser, so everything is
        /// caught here; ClosedPicker is set first so the picker counts as closed even when nothing
        /// usable was returned.
        /// </summary>
        private async void ImageGalleryClientOnMediasChosenFromGallery(object sender, MediasChosenFromGalleryEventArgs imageChosenFromGalleryEventArgs)
        {
            try
            {
                ClosedPicker = true;
                var photoInfos = imageChosenFromGalleryEventArgs.MediasInfos;
                // A null list or a null first entry ends the handler with the current selection
                // left unchanged.
                if (photoInfos == null || photoInfos.FirstOrDefault() == null)
                {
                    return;
                }

                if (SelectedMedias == null)
                {
                    SelectedMedias = new MvxObservableCollection<UploadImageViewModel>();
                }

                // Only the first chosen media is used; any further entries are ignored, and the
                // view model is opened before it is exposed to the view.
                var uploadViewModel = new UploadImageViewModel(photoInfos.FirstOrDefault(), MediaContentTypeSdo.Image);
                await uploadViewModel.OpenAsync();

                // The selection is replaced, not appended to, so at most one pending image exists
                // at a time.
                var imageViewModels = new MvxObservableCollection<UploadImageViewModel> { uploadViewModel };
                SelectedMedias = imageViewModels;
                ShouldShowImageBtn = false;
            }
            catch (Exception exception)
            {
                ManageViewModelException(exception);
            }
        }

        private void ImageGalleryClientOnPickerCanceled(object sender, EventArgs eventArgs)
        {
            ClosedPicker = true;
        }

        /// <summary>
        /// The chooser is shown only when nothing is selected; with an image already pending, type
        /// stays Cancel and the switch does nothing.
        /// </summary>
        private async Task DoShowMediaChooser()
        {
            var isFiltered = false;

            if (SelectedMedias == null || !SelectedMedias.Any())
            {
                isFiltered = true;
            }

            var type = MediaType.Cancel;
            if (isFiltered)
            {
                var mediaTypeResult = await NavigationService.Instance.Navigate<MediaChooserViewModel, MediaChooserViewModel.Navigation, MediaTypeNavigationResult>(
                    new MediaChooserViewModel.Navigation(false, isFiltered, false, false, false));
                // A null navigation result, such as the chooser being dismissed, is treated as
                // Cancel.
                type = mediaTypeResult?.Value ?? MediaType.Cancel;
            }

            switch (type)
            {
                case MediaType.TakePicture:
                    {
                        // The picked image arrives later through MediasChosenFromGallery, not as a
                        // return value of this command.
                        TakePictureCommand.Execute();
                    }
                    break;

                case MediaType.Pictures:
                    {
                        AddAttachmentCommand.Execute();
                    }
                    break;
            }

        }

        private void DoTakePicture()
        {
            XService.Instance.ImageGalleryClient.ShowImageGallery(typeof(ExternalCommentItemViewModel), false, true, false);
        }

        private Task DoAddAttachment()
        {
            // && binds tighter than ||, so this is true on Android, or on iOS below 14; on iOS 14
            // and later it is false.
            var hasLimitOfTags = EltariaApp.Instance.CurrentDevice.IsIos && !EltariaApp.Instance.CurrentDevice.IsMinimumIOS14 || EltariaApp.Instance.CurrentDevice.IsDroid;
            XService.Instance.ImageGalleryClient.ShowImageGallery(typeof(ExternalCommentItemViewModel), false, hasLimitOfTags, false);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Removal works on the backing field, so the setter's notifications don't fire and are
        /// raised manually; showing the image button again lets the user pick a replacement.
        /// </summary>
        private void DoRemoveSelectedImage(UploadImageViewModel imageViewModel)
        {
            try
            {
                _selectedMedias.Remove(imageViewModel);
                ShouldShowImageBtn = true;
                RaisePropertyChanged(() => SelectedMedias);
                RaisePropertyChanged(() => ShouldDisplaySelectedMedia);
            }
            catch (Exception exception)
            {
                ManageViewModelException(exception);
            }
        }
        /// <summary>
        /// Opens the comment's own images full screen starting at the first, with download allowed
        /// but delete and rotate hidden; ClosedPicker is cleared before navigating.
        /// </summary>
        private async Task DoShowImageGallery(ExternalCommentItemViewModel comment)
        {
            ClosedPicker = false;
            await NavigationService.Instance
                .Navigate<MediaGalleryViewModel, MediaGalleryViewModel.Navigation, MediaGalleryResult>(
                    new MediaGalleryViewModel.Navigation(comment.Images, null, new MediaGalleryParametersBuilder()
                        .FullScreenOnly(true)
                        .InitialIndex(0)
                        .ShowDeleteButton(false)
                        .ShowRotateButton(false)
                        .ShowDownloadButton(true)
                        .Build()));

        }

        /// <summary>
        /// Previews the pending, not yet posted image by wrapping it in a one-item list for the
        /// same gallery screen.
        /// </summary>
        private async Task DoShowSelectedMediaImage(UploadImageViewModel image)
        {
            var navigationService = NavigationService.Instance;

            var externalParameters = new MediaGalleryViewModel.Navigation(new List<UploadImageViewModel> { image }, null, new MediaGalleryParametersBuilder()
                .FullScreenOnly(true)
                .InitialIndex(0)
                .ShowDeleteButton(false)
                .ShowRotateButton(false)
                .ShowDownloadButton(true)
                .Build());

            await navigationService
                .Navigate<MediaGalleryViewModel, MediaGalleryViewModel.Navigation, MediaGalleryResult>(externalParameters);
        }

        /// <summary>
        /// Returns the short id of the pending image after uploading it when needed, or an empty
        /// string when nothing is selected or the upload throws.
        /// </summary>
        public async Task<string> CreateCommentWithMedias()
        {
            // Covers a null collection, an empty one and one whose first entry is null.
            if (SelectedMedias?.FirstOrDefault() == null || !SelectedMedias.Any())
            {
                return string.Empty;
            }

            // The selection is cleared before uploading so the view hides it; ManageError can put
            // it back if the comment is rejected. Only the failure paths below reset IsLoading and
            // IsBusy.
            IsLoading = IsBusy = true;
            var selectedMedia = SelectedMedias.FirstOrDefault();
            SelectedMedias = new MvxObservableCollection<UploadImageViewModel>();

            var cts = new CancellationTokenSource();
            ShouldShowImageBtn = true;

            try
            {
                // The upload progress counters are static and are reset before each upload so
                // earlier totals don't carry over.
                UploadProgressViewModel.TotalBytesToUpload = 0;
                UploadProgressViewModel.UploadedBytes = 0;
                var totalMediaToUpload = 0;
                var uploadProgressViewModel = new UploadProgressViewModel(totalMediaToUpload);

                // An upload is needed when Image is not a string, or on Android when NeedsUpload
                // is set. For example, a string Image on iOS skips both blocks, and the existing
                // ShortId is returned as is.
                if (selectedMedia.Image.GetType() != typeof(string) || (EltariaApp.Instance.CurrentDevice.IsDroid && selectedMedia.NeedsUpload))
                {
                    UploadProgressViewModel.TotalBytesToUpload = UploadProgressViewModel.TotalBytesToUpload + selectedMedia.MediaDescription.FileSize;
                }

                if (selectedMedia.Image.GetType() != typeof(string) || (EltariaApp.Instance.CurrentDevice.IsDroid && selectedMedia.NeedsUpload))
                {
                    // With ConfigureAwait(false), the remainder of this method may run off the UI
                    // thread.
                    await selectedMedia.UploadAsync(cts.Token, UploadType.Comment, false).ConfigureAwait(false);
                }

                return selectedMedia.ShortId;
            }
            catch (OperationCanceledException ex)
            {
                AppLogger.Instance.TrackException(ex);
                IsLoading = IsBusy = false;
                return string.Empty;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                IsLoading = IsBusy = false;
                return string.Empty;
            }
        }

        /// <summary>
        /// The error text is chosen in order: the profanity result first, then a non-empty server
        /// message, then the response code.
        /// </summary>
        public void ManageError(CreateExternalCommentResponseSdo response, UploadImageViewModel selectedMedia)
        {
            if (response.Result == ExternalCommentResultSdo.ProfanityAlbum)
                ErrorLabel = ToastMessageHelper.GetStringMessage(CoreErrorCode.ProfanityAlbum);
            else if (!string.IsNullOrEmpty(response.Message))
                ErrorLabel = ToastMessageHelper.GetStringMessage(response.Message);
            else
                ErrorLabel = ToastMessageHelper.GetStringMessage(response.Code);
            // Restores the media that was cleared during CreateCommentWithMedias so the user can
            // retry without picking it again; a null media leaves the selection untouched.
            if (selectedMedia != null)
            {
                var tempList = new MvxObservableCollection<UploadImageViewModel>();
                tempList.Add(selectedMedia);
                SelectedMedias = tempList;
            }
        }
    }

    /// <summary>
    /// Variant for navigation with a parameter; Prepare satisfies IMvxViewModel&lt;TParam&gt; and
    /// hands the parameter to the subclass's PrepareImpl.
    /// </summary>
    public abstract class ExternalCommentBaseViewModel<TParam> : ExternalCommentBaseViewModel,
                                                     IMvxViewModel<TParam>
        where TParam : class
    {
        protected abstract void PrepareImpl(TParam parameter);

        public void Prepare(TParam parameter)
        {
            PrepareImpl(parameter);
        }
    }

    /// <summary>
    /// Variant for navigation that also returns a result; CloseCompletionSource is the property
    /// IMvxViewModel&lt;TParam, TResult&gt; requires for that result.
    /// </summary>
    public abstract class ExternalCommentBaseViewModel<TParam, TResult>
        : ExternalCommentBaseViewModel,
          IMvxViewModel<TParam, TResult> where TParam : class
    {
        protected abstract void PrepareImpl(TParam parameter);

        public TaskCompletionSource<object> CloseCompletionSource { get; set; }

        public void Prepare(TParam parameter)
        {
            PrepareImpl(parameter);
        }
    }
}
