/*
 * Contract for a media gallery picker. ShowImageGallery returns void, so picked media and
 * cancellation are observed through the MediasChosenFromGallery and PickerCanceled events, which
 * the Raise methods fire. The contract also rotates and downloads images and saves or retrieves
 * them in the app folder.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.CrossPlugins.Image
{
    public interface IImageGalleryClient
    {
        Type ViewModelSourceType { get; set; }
        /// <summary>
        /// Every flag defaults to false and maxVideoSize defaults to 0 when omitted.
        /// </summary>
        void ShowImageGallery(Type viewModelSourceType, bool allowMultiple = false, bool allowTakingPicture = false, bool allowVideo = false, long maxVideoSize = 0);

        void RaiseMediasChosenFromGallery(IEnumerable<MediaInfos> mediaInfos, bool imagesWereCut = false);

        void RaisePickerCanceled();

        void ResetMultiImagePicker();

        void DeselectAsset(string fileName);

        object RotateImage(object image, float angle);

        Task<bool> DownloadMedia(object image);

        void ResetEventSubscriptions();

        Task<MediaInfos> SaveImageToAppFolder(MediaInfos mediaInfos);

        Task<object> RetrieveAppFolderImage(MediaInfos mediaInfos);

        event EventHandler<MediasChosenFromGalleryEventArgs> MediasChosenFromGallery;
        event EventHandler PickerCanceled;
    }
}
