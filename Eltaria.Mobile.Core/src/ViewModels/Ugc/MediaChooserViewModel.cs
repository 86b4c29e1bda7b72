/*
 * Builds the media source entries of a chooser sheet from the flags of its Navigation parameter
 * and closes the sheet with the chosen MediaType. Each entry carries a command bound to its own
 * type. Tapping an entry and cancelling both go through Choose, which ends navigation with a
 * MediaTypeNavigationResult.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.EmbeddedResources;
using UgcRes = Eltaria.Mobile.EmbeddedResources.Ugc;

namespace Eltaria.Mobile.Core.ViewModels.Ugc
{
    /// <summary>
    /// Sheet offering where a media comes from (camera, gallery, video, GIF, file) or removing the
    /// current one. It closes with the chosen MediaType, or Cancel when dismissed.
    /// </summary>
    public class MediaChooserViewModel : BaseViewModel<MediaChooserViewModel.Navigation, MediaTypeNavigationResult>
    {
        private ObservableCollection<MediaActionViewModel> _actions = new ObservableCollection<MediaActionViewModel>();

        public ObservableCollection<MediaActionViewModel> Actions
        {
            get => _actions;
            set => SetProperty(ref _actions, value);
        }

        public IMvxAsyncCommand CancelCommand => new MvxAsyncCommand(() => Choose(MediaType.Cancel));

        /// <summary>
        /// The entries follow the flags: camera and gallery for pictures, then video, GIF, file
        /// and delete.
        /// </summary>
        protected override void PrepareImpl(Navigation parameter)
        {
            // A new collection is filled and then assigned in one step, so bound views get a
            // single change notification for the whole list.
            var actions = new ObservableCollection<MediaActionViewModel>();
            if (parameter.HasPictures)
            {
                actions.Add(Entry(MediaType.TakePicture, ImageGalleryStrings.TxtCameraBtn));
                actions.Add(Entry(MediaType.Pictures, ImageGalleryStrings.TxtPhotosBtn));
            }
            // Video is offered for every post whatever HasVideos says; for other content it is
            // offered only when HasVideos is set.
            if (parameter.IsPost || parameter.HasVideos)
            {
                actions.Add(Entry(MediaType.Video, UgcRes.TxtUgcAddVideoLabel));
            }
            if (parameter.HasGif)
            {
                actions.Add(Entry(MediaType.Gif, ChatStrings.TxtGiphyChooserBtn));
            }
            if (parameter.HasFiles)
            {
                actions.Add(Entry(MediaType.File, ChatStrings.TxtFilesChooserBtn));
            }
            if (parameter.CanDelete)
            {
                actions.Add(Entry(MediaType.Delete, ChatStrings.TxtDeleteChooserBtn));
            }
            // The order of the checks fixes the order of the entries. With no flag set the list is
            // empty and CancelCommand remains the way to close the sheet.
            Actions = actions;
        }

        private MediaActionViewModel Entry(MediaType type, string displayName)
        {
            // The lambda captures this entry's type, so each command closes with its own value;
            // the gallery entry, for example, closes with MediaType.Pictures.
            return new ChooserAction(type, new MvxAsyncCommand(() => Choose(type)), displayName);
        }

        private Task Choose(MediaType type)
        {
            return NavigationService.Instance.Close(this, new MediaTypeNavigationResult(type));
        }

        /// <summary>
        /// Sets the inherited MediaType, so the entry carries its type as well as the command.
        /// </summary>
        private class ChooserAction : MediaActionViewModel
        {
            public ChooserAction(MediaType type, System.Windows.Input.ICommand command, string displayName) : base(command, displayName)
            {
                MediaType = type;
            }
        }

        /// <summary>
        /// Flags that PrepareImpl reads once to decide which entries to build.
        /// </summary>
        public class Navigation
        {
            /// <summary>
            /// A post offers video; pictures means camera and gallery; canDelete offers removing
            /// the current media.
            /// </summary>
            public Navigation(bool isPost, bool hasPictures, bool hasGif = false, bool hasFiles = false, bool canDelete = false, bool hasVideos = false)
            {
                IsPost = isPost;
                HasPictures = hasPictures;
                HasGif = hasGif;
                HasFiles = hasFiles;
                CanDelete = canDelete;
                HasVideos = hasVideos;
            }

            public bool IsPost { get; set; }

            public bool HasPictures { get; set; }

            public bool HasGif { get; set; }

            public bool HasFiles { get; set; }

            public bool CanDelete { get; set; }

            public bool HasVideos { get; set; }
        }
    }
}
