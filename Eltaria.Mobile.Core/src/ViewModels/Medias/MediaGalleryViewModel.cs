/*
 * Drives a full-screen media gallery. MvvmCross hands it a Navigation object in PrepareImpl, and
 * Initialize then builds Medias and applies the optional MediaGalleryParameters. Medias comes
 * either from ready-made media view models or from uploaded images, which an optional local video
 * may precede. User commands change SelectedIndex, rotate the selected image or close the screen.
 * Closing returns a MediaGalleryResult saying whether items were rotated, deleted or changed.
 * Rotations live in a dictionary keyed by position in Medias, which initialization, rotate, remove
 * and close all share, so Initialize must create it before any command runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.Location;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Media.MediaAccess;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Home.FirstTime;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.EmbeddedResources;
using System.IO;
using Microsoft.Maui.Storage;
using System.Reactive;
using Eltaria.Mobile.Common.Services;


namespace Eltaria.Mobile.Core.ViewModels.Medias
{
    /// <summary>
    /// The generic arguments tie the navigation parameter to the nested Navigation type and the
    /// closing value to MediaGalleryResult. The results built here are transformation, deletion and
    /// change results.
    /// </summary>
    public class MediaGalleryViewModel : BaseViewModel<MediaGalleryViewModel.Navigation, MediaGalleryResult>
    {
        #region Variables

        private ObservableCollection<EltariaMediaViewModel> _medias;
        private Navigation _nav;
        private int _selectedIndex;
        private bool _showDeleteButton;
        private bool _showRotateButton;
        private bool _showDowloadButton;
        private bool _showShareButton;
        private bool _showOpenYoutubeButton;
        private bool _showDeleteLabel;
        private bool _showChangeLabel;
        private EventHandler _videoReadDone;
        private string _docUrl;
        /// <summary>
        /// Maps a position in Medias to the total rotation applied there and the image that
        /// rotation produced. It is created empty on each Initialize, filled from upload angles and
        /// by DoRotateMedia, and cleared per index on remove or change. It is sent back on close
        /// when not empty.
        /// </summary>
        private IDictionary<int, MediaTransformation> _indexAndTransformations;
        /// <summary>
        /// Keep the button flags passed in InitialParameters, so views can put the buttons back
        /// after changing them for one media. They stay false when no parameters were given.
        /// </summary>
        private bool _initialShowRotateButtonValue;
        private bool _initialShowDownloadButtonValue;
        private bool _initialShowOpenYoutubeButtonValue;

        #endregion

        #region Initialization

        public override Task Initialize()
        {
            return InitializeLogic();
        }

        #endregion

        #region Relay Commands

        /// <summary>
        /// Each read of these command properties builds a new command object that wraps the
        /// matching Do method.
        /// </summary>
        public IMvxAsyncCommand<EltariaMediaViewModel> ShowMediaCommand =>
            new MvxAsyncCommand<EltariaMediaViewModel>(DoShowMedia);

        public IMvxAsyncCommand CloseFullscreenCommand =>
            new MvxAsyncCommand(DoCloseFullscreen);

        public IMvxAsyncCommand RemoveMediaCommand =>
            new MvxAsyncCommand(DoRemoveMedia);

        public IMvxAsyncCommand ChangeMediaCommand =>
            new MvxAsyncCommand(DoChangeMedia);

        public IMvxCommand RotateMediaCommand =>
            new MvxCommand(DoRotateMedia);

        public IMvxAsyncCommand DownloadMediaCommand =>
            new MvxAsyncCommand(DoDownloadMedia);

        public IMvxCommand OpenYoutubeCommand =>
            new MvxCommand(DoOpenYoutube);

        #endregion

        #region Properties

        /// <summary>
        /// Shows a one-based position: with SelectedIndex 0 and three medias it reads "1/3", and
        /// with no selection (-1) it reads "0/3".
        /// </summary>
        public string IndexIndicatorLabel => $"{SelectedIndex + 1}/{Medias.Safe().Count}";

        public bool ShouldShowIndexIndicatorLabel => Medias.Safe().Count > 1;


        public ObservableCollection<EltariaMediaViewModel> Medias
        {
            get => _medias;
            set
            {
                // Only replacing the collection re-raises the two count-based labels; items added
                // to it later do not pass through this setter.
                SetProperty(ref _medias, value);
                RaisePropertyChanged(() => IndexIndicatorLabel);
                RaisePropertyChanged(() => ShouldShowIndexIndicatorLabel);
            }
        }

        public Navigation Nav
        {
            get => _nav;
            set => SetProperty(ref _nav, value);
        }

        public int SelectedIndex
        {
            get => _selectedIndex;
            set
            {
                // The indicator label is the only derived value that uses the index, so it is the
                // one re-raised here.
                SetProperty(ref _selectedIndex, value);
                RaisePropertyChanged(() => IndexIndicatorLabel);
            }
        }

        public bool ShowDeleteButton
        {
            get => _showDeleteButton;
            set => SetProperty(ref _showDeleteButton, value);
        }

        public bool ShowRotateButton
        {
            get => _showRotateButton;
            set => SetProperty(ref _showRotateButton, value);
        }

        public bool ShowDowloadButton
        {
            get => _showDowloadButton;
            set => SetProperty(ref _showDowloadButton, value);
        }

        public bool ShowShareButton
        {
            get => _showShareButton;
            set => SetProperty(ref _showShareButton, value);
        }

        public bool ShowOpenYoutubeButton
        {
            get => _showOpenYoutubeButton;
            set => SetProperty(ref _showOpenYoutubeButton, value);
        }

        public bool ShowDeleteLabel
        {
            get => _showDeleteLabel;
            set => SetProperty(ref _showDeleteLabel, value);
        }

        public bool ShowChangeLabel
        {
            get => _showChangeLabel;
            set => SetProperty(ref _showChangeLabel, value);
        }

        public EventHandler VideoReadDone
        {
            get => _videoReadDone;
            set => SetProperty(ref _videoReadDone, value);
        }
        
        public string DocUrl
        {
            get => _docUrl;
            set => SetProperty(ref _docUrl, value);
        }


        #endregion
        #region Methods
        /// <summary>
        /// The Nav stored here is what InitializeLogic reads, so this must run before Initialize.
        /// </summary>
        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        /// <summary>
        /// Builds Medias in one of three ways. Ready-made media view models get this gallery as
        /// Parent. Uploaded images become image view models, with a local video at index 0 when one
        /// is given, and their nonzero rotation angles are recorded. A video alone becomes a
        /// one-item collection. When Nav has both Medias and MediasFromGallery, the upload branch
        /// replaces the first collection. Any exception stops the setup and goes to
        /// ManageViewModelException, and the task still completes normally.
        /// </summary>
        private Task InitializeLogic()
        {
            _indexAndTransformations = new Dictionary<int, MediaTransformation>();
            try
            {
                if (Nav.Medias.Safe().Any())
                {
                    var medias = new List<EltariaMediaViewModel>();
                    foreach (var media in Nav.Medias)
                    {
                        media.Parent = this;
                        medias.Add(media);
                    }
                    Medias = new ObservableCollection<EltariaMediaViewModel>(medias);
                }
                if (Nav.MediasFromGallery.Safe().Any())
                {
                    if (Nav.Video != null)
                    {
                        Medias = new ObservableCollection<EltariaMediaViewModel> {
                            new EltariaMediaLocalVideoViewModel(this, Nav.Video.MediaInfos.OpenableData, MediaSize.Original)
                        };
                        foreach (var media in Nav.MediasFromGallery.Safe())
                        {
                            Medias.Add(new EltariaMediaImageViewModel(this, media));
                        }
                    }
                    else
                    {
                        Medias = new ObservableCollection<EltariaMediaViewModel>(
                            Nav.MediasFromGallery.Safe().Select(m => new EltariaMediaImageViewModel(this, m))
                            );
                    }
                    // We need to reprepare the rotations here. We only have one parameter accessible in between views, so we need to
                    // set them again, otherwise they would not be applied in the latest view.
                    foreach (var image in Nav.MediasFromGallery)
                    {
                        
                        if (image.MediaDescription != null && image.MediaDescription.Attributes.ImageRotationAngle != 0)
                        {                            
                            // The key is the image's position in Medias, one past its position in
                            // MediasFromGallery when a video comes first. IndexOf returns the
                            // first match, and Add throws on a repeated key, which ends
                            // initialization in the catch below.
                            _indexAndTransformations.Add(
                                Nav.MediasFromGallery.IndexOf(image) + (Nav.Video != null ? 1 : 0), 
                                new MediaTransformation(MediaTransformationType.Rotation, image.MediaDescription.Attributes.ImageRotationAngle, image.Image)
                            );
                        }
                    }
                }
                else if (Nav.Video != null)
                {
                    Medias = new ObservableCollection<EltariaMediaViewModel> {
                        new EltariaMediaLocalVideoViewModel(this, Nav.Video.MediaInfos.OpenableData, MediaSize.Original)
                    };
                }
                // -1 means no selection. It is kept when there are no parameters and the
                // collection holds zero or several items. With parameters, InitialIndex is copied
                // as given. If Medias is still null here, reading Count throws and control goes to
                // the catch.
                SelectedIndex = -1;
                if (Nav.InitialParameters != null)
                {
                    SelectedIndex = Nav.InitialParameters.InitialIndex;
                    ShowDeleteButton = Nav.InitialParameters.ShowDeleteButton;
                    ShowRotateButton = Nav.InitialParameters.ShowRotateButton;
                    ShowDowloadButton = Nav.InitialParameters.ShowDownloadButton;
                    ShowOpenYoutubeButton = Nav.InitialParameters.ShowOpenYoutubeButton;
                    ShowChangeLabel = Nav.InitialParameters.ShowChangeLabel;
                    ShowDeleteLabel = Nav.InitialParameters.ShowDeleteLabel;
                    ShowShareButton = Nav.InitialParameters.ShowShareButton;
                    DocUrl = Nav.InitialParameters.DocUrl; 

                    // We need to reset these, as these values are varying for each media
                    _initialShowRotateButtonValue = Nav.InitialParameters.ShowRotateButton;
                    _initialShowDownloadButtonValue = Nav.InitialParameters.ShowDownloadButton;
                    _initialShowOpenYoutubeButtonValue = Nav.InitialParameters.ShowOpenYoutubeButton;
                }
                else if (Medias.Count == 1)
                {
                    SelectedIndex = 0;
                }

                // Only the Navigation constructor that takes an EventHandler fills this; with the
                // other constructors it is null.
                VideoReadDone = Nav.VideoReadDone;
            }
            catch (Exception e)
            {
                ManageViewModelException(e, null);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Raises a change for SelectedIndex without altering its value, so bound views re-read the
        /// current position.
        /// </summary>
        public void RaiseSelectedIndexPropertyChanged()
        {
            RaisePropertyChanged(() => SelectedIndex);
        }

        /// <summary>
        /// Restores the flag captured at initialization; the download and YouTube variants below
        /// work the same way.
        /// </summary>
        public void ResetShowRotateButtonValue()
        {
            ShowRotateButton = _initialShowRotateButtonValue;
        }

        public void ResetShowDownloadButtonValue()
        {
            ShowDowloadButton = _initialShowDownloadButtonValue;
        }

        public void ResetShowOpenYoutubeButtonValue()
        {
            ShowOpenYoutubeButton = _initialShowOpenYoutubeButtonValue;
        }

        private Task DoShowMedia(EltariaMediaViewModel media)
        {
            // IndexOf gives -1 for a media that is not in Medias, which leaves the gallery with no
            // selection.
            SelectedIndex = Medias.IndexOf(media);
            return Task.CompletedTask;
        }

        private Task DoCloseFullscreen()
        {
            foreach (var video in Medias.Safe().OfType<EltariaMediaVideoViewModel>())
            {
                // Force video disposing before closing that view
                video.ShouldDispose = true;
                // Setting the flag and clearing it at once sends two change notifications, so a
                // view bound to ShouldDispose sees the pulse even though the value ends up false.
                video.ShouldDispose = false;
            }

            // Close screen with current rotations
            if (_indexAndTransformations.Any())
            {
                // Any recorded rotation wins over the plain cancel result, so the caller receives
                // the whole index-to-rotation map.
                return NavigationService.Instance.Close(this, new MediaGalleryTransformationResult(_indexAndTransformations));
            }

            // Cancel and close screen
            var mediaGalleryResult = new MediaGalleryChangeResult() { Type = MediaGalleryResultType.None };
            return NavigationService.Instance.Close(this, mediaGalleryResult);
        }

        /// <summary>
        /// Drops any rotation recorded for the selected position and closes with a deletion result
        /// that carries that index. Only after the close completes does it move the selection back
        /// one step, for example from 2 to 1 or from 0 to -1.
        /// </summary>
        private async Task DoRemoveMedia()
        {
            if (_indexAndTransformations.Keys.Contains(SelectedIndex))
            {
                _indexAndTransformations.Remove(SelectedIndex);
            }

            await NavigationService.Instance.Close(this, new MediaGalleryDeletionResult(SelectedIndex));
            SelectedIndex--;
        }

        /// <summary>
        /// Follows the same order as DoRemoveMedia, but the result is a MediaGalleryChangeResult
        /// left with its default Type instead of a deletion index.
        /// </summary>
        private async Task DoChangeMedia()
        {
            if (_indexAndTransformations.Keys.Contains(SelectedIndex))
            {
                _indexAndTransformations.Remove(SelectedIndex);
            }

            await NavigationService.Instance.Close(this, new MediaGalleryChangeResult());
            SelectedIndex--;
        }

        /// <summary>
        /// Rotates the selected media through the image gallery client and records the accumulated
        /// angle for that position. An index outside Medias, including -1, does nothing.
        /// </summary>
        private void DoRotateMedia()
        {
            if (SelectedIndex < 0 || SelectedIndex >= Medias.Safe().Count)
            {
                return;
            }

            // Each tap adds 270 degrees, kept modulo 360: the first tap stores 270, then 180 (540
            // % 360), then 90 (450 % 360), then 0.
            var rotationStep = 270;
            var media = Medias.Safe().ElementAt(SelectedIndex);
            var rotatedImage = XService.Instance.ImageGalleryClient.RotateImage(media.Url, rotationStep);
            if (rotatedImage != null)
            {
                // Replacing Url shows the rotated image at once, and the same object is stored as
                // the transformation's resulting media.
                media.Url = rotatedImage;
                if (_indexAndTransformations.ContainsKey(SelectedIndex))
                {
                    _indexAndTransformations[SelectedIndex] = new MediaTransformation(
                        MediaTransformationType.Rotation,
                        (_indexAndTransformations[SelectedIndex].Value + rotationStep) % 360,
                        rotatedImage
                    );
                }
                else
                {
                    _indexAndTransformations.Add(
                        SelectedIndex,
                        new MediaTransformation(MediaTransformationType.Rotation, rotationStep, rotatedImage)
                    );
                }
            }
            else
            {
                // When RotateImage returns null, Url and the recorded angle stay as they were and
                // the user is only informed.
                ToastMessagingService.Instance.SendToast(
                    this,
                    ToastMessageType.Info,
                    ImageGalleryStrings.TxtRotationFailedLabel
                );
            }
        }

        /// <summary>
        /// Only an image view model gets the download pulse, so a video is not downloaded. The
        /// gallery then closes through DoCloseFullscreen, which returns any recorded rotations.
        /// </summary>
        private Task DoDownloadMedia()
        {
            EltariaMediaImageViewModel currentImage = Medias.Safe().ElementAt(SelectedIndex) as EltariaMediaImageViewModel;
            if (currentImage != null)
            {
                // Trigger the download in the view
                currentImage.ShouldTriggerDownload = true;
                // reset the value so that MvvmCross ShouldTriggerDownload.ValueChanged is trigerred when needed
                currentImage.ShouldTriggerDownload = false;
            }
            // Cancel gallery
            return DoCloseFullscreen();
        }

        /// <summary>
        /// Fetches the document at DocUrl into a fixed cache path named from a resource string,
        /// replaces any earlier copy and returns that path. If a step fails while online, it opens
        /// a non-empty DocUrl in the web browser and goes back. When offline, it shows a connection
        /// toast and goes back. Both of these paths return null, so callers must read null as no
        /// local file.
        /// </summary>
        public async Task<string> DownloadPdfFileAsync()
        {
            // Define the file name and path in the app's cache directory
            string _filePath = Path.Combine(FileSystem.CacheDirectory, $"{PostDetail.TxtDocuments}.pdf"); 
            if (ResilienceService.Instance.IsConnected)
            {
                try
                {
                    // Check if the file already exists
                    if (File.Exists(_filePath))
                    {
                        // Delete the old file to make room for the new one
                        File.Delete(_filePath);
                    }
                    HttpClient httpClient = new HttpClient();
                    // GetByteArrayAsync throws on a non-success HTTP status, which sends control
                    // to the browser fallback below.
                    var pdfBytes = await httpClient.GetByteArrayAsync(DocUrl);
                    // Save the file to the cache directory
                    File.WriteAllBytes(_filePath, pdfBytes);
                    return _filePath; // Return the local file path
                }
                catch (Exception ex)
                {
                    // Open the PDF in the browser
                    if (!string.IsNullOrEmpty(DocUrl))
                    {
                        XService.Instance.WebBrowser.ShowWebPage(DocUrl);
                        await BackCommand.ExecuteAsync(null);
                    }
                    return null;
                }
            }
            else
            {
                ToastMessagingService.Instance.SendToast(
                    this,
                    ToastMessageType.Info,
                    CoreErrorCode.CoreConnectionIssue
                );
                await BackCommand.ExecuteAsync(null);
            }
            return null;
        }

        /// <summary>
        /// Opens the selected video's VideoUrl in the web browser and ignores non-video items. An
        /// exception, such as ElementAt's out-of-range error for index -1, is only logged.
        /// </summary>
        private void DoOpenYoutube()
        {
            try
            {
                var currentVideo = Medias.Safe().ElementAt(SelectedIndex) as EltariaMediaVideoViewModel;
                if (currentVideo != null)
                {
                    XService.Instance.WebBrowser.ShowWebPage(currentVideo.VideoUrl);
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        #endregion

        #region Nested classes

        /// <summary>
        /// Carries the gallery's input into the screen, and each public constructor fills a
        /// different set of properties. One takes media view models with parameters, one takes
        /// uploads with an optional video and parameters, and one takes media view models with a
        /// video-finished handler and parameters. Properties left unset stay null, and
        /// InitializeLogic checks for that.
        /// </summary>
        public class Navigation
        {
            private Navigation() { }
            public Navigation(IEnumerable<EltariaMediaViewModel> medias, MediaGalleryParameters parameters = null)
            {
                Medias = medias;
                InitialParameters = parameters;
            }

            public Navigation(IList<UploadImageViewModel> mediasFromGallery, UploadVideoViewModel video = null, MediaGalleryParameters parameters = null)
            {
                MediasFromGallery = mediasFromGallery;
                InitialParameters = parameters;
                Video = video;
            }
            public Navigation(IEnumerable<EltariaMediaViewModel> medias, EventHandler videoReadDone = null, MediaGalleryParameters parameters = null)
            {
                Medias = medias;
                InitialParameters = parameters;
                VideoReadDone = videoReadDone;
            }

            public IList<UploadImageViewModel> MediasFromGallery { get; set; }

            public UploadVideoViewModel Video { get; set; }

            public IEnumerable<EltariaMediaViewModel> Medias { get; set; }

            public MediaGalleryParameters InitialParameters { get; set; }

            public EventHandler VideoReadDone { get; set; }
        }

        /// <summary>
        /// Optional display settings for the gallery. The constructor's defaults keep every button
        /// and label hidden and DocUrl null, while InitialIndex gives the position selected on
        /// open.
        /// </summary>
        public class MediaGalleryParameters
        {
            public MediaGalleryParameters() { }

            public MediaGalleryParameters(bool fullScreen,
                                            int initialIndex, 
                                            bool fullScreenOnly = false,
                                            bool showDeleteButton = false,
                                            bool showRotateButton = false, 
                                            bool showDownloadButton = false, 
                                            bool showOpenYoutubeButton = false,
                                            bool showChangeLabel = false,
                                            bool showDeleteLabel = false,
                                            bool showShareButton = false,
                                            string docUrl = null)
            {
                FullScreen = fullScreen;
                InitialIndex = initialIndex;
                FullScreenOnly = fullScreenOnly;
                ShowDeleteButton = showDeleteButton;
                ShowRotateButton = showRotateButton;
                ShowDownloadButton = showDownloadButton;
                ShowOpenYoutubeButton = showOpenYoutubeButton;
                ShowChangeLabel = showChangeLabel;
                ShowDeleteLabel = showDeleteLabel;
                ShowShareButton = showShareButton;
                DocUrl = docUrl;
            }

            public bool FullScreen { get; set; }
            public int InitialIndex { get; set; }
            public bool FullScreenOnly { get; set; }
            public bool ShowDeleteButton { get; set; }
            public bool ShowRotateButton { get; set; }
            public bool ShowDownloadButton { get; set; }
            public bool ShowOpenYoutubeButton { get; set; }
            public bool ShowChangeLabel { get; set; }
            public bool ShowDeleteLabel { get; set; }
            public bool ShowShareButton { get; set; }
            public string DocUrl { get; set; }
        }
        #endregion

    }
}
