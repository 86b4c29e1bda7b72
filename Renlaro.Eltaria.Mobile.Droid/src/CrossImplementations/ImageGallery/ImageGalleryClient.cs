using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.ImageEngines;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Permissions;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins.Image;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.ImageGallery
{
    /// <summary>
    /// Opens the app's media picker for the screen of ViewModelSourceType; the root activity reads
    /// the picked medias (request code ChooseMedia) and hands them back through
    /// RaiseMediasChosenFromGallery. Without the storage permission the request waits in
    /// CurrentImageGalleryClientParameters (or CurrentDowloadedBitmap for a download) until the
    /// permission result replays it.
    /// </summary>
    public class ImageGalleryClient : IImageGalleryClient
    {
        public const int ChooseMedia = 22;

        // At most 9 images, and 1 video when videos are allowed.
        const int MaxImages = 9;
        const int MaxVideos = 1;

        const string AppFolderName = "medias";

        public static CurrentImageGalleryClientParameters CurrentImageGalleryClientParameters;

        public static Bitmap CurrentDowloadedBitmap;

        public Type ViewModelSourceType { get; set; }

        public event EventHandler<MediasChosenFromGalleryEventArgs> MediasChosenFromGallery;

        public event EventHandler PickerCanceled;

        public void ShowImageGallery(Type viewModelSourceType, bool allowMultiple = false, bool allowTakingPicture = false, bool allowVideo = false, long maxVideoSize = 0)
        {
            ViewModelSourceType = viewModelSourceType;
            var activity = AndroidService.Instance.CurrentTopActivity?.Activity;
            if (activity == null)
                return;

            if (!activity.IsStoragePermissionGranted())
            {
                CurrentImageGalleryClientParameters = new CurrentImageGalleryClientParameters
                {
                    ViewModelSourceType = viewModelSourceType,
                    AllowMultiple = allowMultiple,
                    AllowTakingPicture = allowTakingPicture,
                    AllowVideo = allowVideo,
                    MaxVideoSize = maxVideoSize
                };
                activity.RequestStoragePermission(RequestPermissionOrigin.InsideAppOpenGallery, activity);
                return;
            }

            var mimeTypes = allowVideo ? MimeType.OfImage().Concat(MimeType.OfVideo()).ToList() : MimeType.OfImage();
            var selection = MediaPicker.From(activity)
                .Choose(mimeTypes)
                .ImageEngine(new GlideEngine())
                .Capture(allowTakingPicture);
            // The picker can't start capturing without a strategy: photos go to the public pictures,
            // shared with the camera through the app's file provider.
            if (allowTakingPicture)
                selection.CaptureStrategy(new CaptureStrategy(true, activity.PackageName + ".fileprovider"));

            if (!allowMultiple)
                selection.MaxSelectable(1);
            else if (allowVideo)
                selection.MaxSelectablePerMediaType(MaxImages, MaxVideos);
            else
                selection.MaxSelectable(MaxImages);

            if (allowVideo && maxVideoSize > 0)
                selection.MaxVideoSize(maxVideoSize);

            selection.ForResult(ChooseMedia);
        }

        public void RaiseMediasChosenFromGallery(IEnumerable<MediaInfos> mediaInfos, bool imagesWereCut = false)
        {
            MediasChosenFromGallery?.Invoke(this, new MediasChosenFromGalleryEventArgs
            {
                MediasInfos = mediaInfos,
                ImagesWereCut = imagesWereCut,
                ViewModelSourceType = ViewModelSourceType
            });
        }

        public void RaisePickerCanceled()
        {
            PickerCanceled?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The picker keeps no selection between two openings: nothing to reset.
        /// </summary>
        public void ResetMultiImagePicker()
        {
        }

        /// <summary>
        /// The picker keeps no selection between two openings: nothing to deselect.
        /// </summary>
        public void DeselectAsset(string fileName)
        {
        }

        public object RotateImage(object image, float angle)
        {
            if (!(image is Bitmap bitmap))
                return image;

            var matrix = new Matrix();
            matrix.PostRotate(angle);
            return Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, true);
        }

        /// <summary>
        /// Saves the image in the device's pictures, in a folder named after the company. False
        /// when it is no image, the permission is missing (the download then waits for it) or the
        /// save failed.
        /// </summary>
        public async Task<bool> DownloadMedia(object image)
        {
            if (!(image is Bitmap bitmap))
                return false;

            var context = AndroidService.Instance.Context;
            if (!context.IsStoragePermissionGranted())
            {
                CurrentDowloadedBitmap = bitmap;
                context.RequestStoragePermission(RequestPermissionOrigin.DownloadMedia);
                return false;
            }

            try
            {
                var folder = System.IO.Path.Combine(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures).AbsolutePath,
                    EltariaApp.Instance.CurrentCompany?.Name ?? string.Empty);
                Directory.CreateDirectory(folder);
                using (var stream = new FileStream(System.IO.Path.Combine(folder, $"{Guid.NewGuid()}.jpg"), FileMode.Create))
                {
                    return await bitmap.CompressAsync(Bitmap.CompressFormat.Jpeg, 100, stream);
                }
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
                return false;
            }
        }

        public void ResetEventSubscriptions()
        {
            MediasChosenFromGallery = null;
            PickerCanceled = null;
        }

        /// <summary>
        /// Copies the media (a file path or a content address in OpenableData) into the app's own
        /// folder, so it stays readable after the picker's permission ends; Path then names the
        /// copy.
        /// </summary>
        public async Task<MediaInfos> SaveImageToAppFolder(MediaInfos mediaInfos)
        {
            var context = AndroidService.Instance.Context;
            var folder = System.IO.Path.Combine(context.FilesDir.AbsolutePath, AppFolderName);
            Directory.CreateDirectory(folder);
            var path = System.IO.Path.Combine(folder, $"{Guid.NewGuid()}{mediaInfos.Extension}");

            using (var source = OpenMedia(mediaInfos))
            using (var target = new FileStream(path, FileMode.Create))
            {
                await source.CopyToAsync(target);
            }

            mediaInfos.Path = path;
            return mediaInfos;
        }

        public Task<object> RetrieveAppFolderImage(MediaInfos mediaInfos)
        {
            return Task.FromResult<object>(File.Exists(mediaInfos.Path) ? BitmapFactory.DecodeFile(mediaInfos.Path) : null);
        }

        static Stream OpenMedia(MediaInfos mediaInfos)
        {
            if (!string.IsNullOrEmpty(mediaInfos.Path))
                return File.OpenRead(mediaInfos.Path);
            if (mediaInfos.OpenableData is Android.Net.Uri uri)
                return AndroidService.Instance.Context.ContentResolver.OpenInputStream(uri);
            return File.OpenRead(mediaInfos.OpenableData as string);
        }
    }
}
