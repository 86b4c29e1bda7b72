/*
 * Wraps one image for the media gallery and adds pixel dimensions and a download flag to the
 * shared media base. It can be built from a stored gallery item, whose URL and size go through the
 * base constructor. It can also be built from an uploaded image, in which case it fills Url and
 * ThumbnaiUrl itself.
 */
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Media.MediaAccess;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Core.ViewModels.Upload;

namespace Eltaria.Mobile.Core.ViewModels.Medias
{
    public class EltariaMediaImageViewModel : EltariaMediaViewModel
    {
        private int _width;
        private int _height;
        private bool _shouldTriggerDownload;

        public int Width
        {
            get => _width;
            set => SetProperty(ref _width, value);
        }

        public int Height
        {
            get => _height;
            set => SetProperty(ref _height, value);
        }

        /// <summary>
        /// Works as a pulse: the gallery sets it true and then false right away, and the view
        /// reacts to the change.
        /// </summary>
        public bool ShouldTriggerDownload
        {
            get => _shouldTriggerDownload;
            set => SetProperty(ref _shouldTriggerDownload, value);
        }

        public EltariaMediaImageViewModel() { }

        /// <summary>
        /// Width and Height are copied only when they are positive, so they stay 0 otherwise; a
        /// null media passes a null URL to the base.
        /// </summary>
        public EltariaMediaImageViewModel(MediaGalleryViewModel parent, MediaGalleryItemSdo media, MediaSize size) : base(parent, EltariaMediaGalleryItemType.Image, media?.Image?.Url, size)
        {
            if (media != null && media.Image?.Width > 0)
            {
                Width = media.Image.Width;
            }
            if (media?.Image?.Height > 0)
            {
                Height = media.Image.Height;
            }
        }

        /// <summary>
        /// Skips the base's argument constructor and sets only Parent. A string image becomes a
        /// full URL and a list-size thumbnail URL, and any other image object is assigned to Url as
        /// is. Without a MediaDescription, both dimensions stay 0.
        /// </summary>
        public EltariaMediaImageViewModel(MediaGalleryViewModel parent, UploadImageViewModel imageFromGallery) 
        {
            Parent = parent;

            if (imageFromGallery == null)
            {
                return;
            }

            if (imageFromGallery.Image is string)
            {
                var res = imageFromGallery.Image as string;
                Url = res.GetMediaUrl();
                ThumbnaiUrl = res.GetMediaUrl(size: MediaSize.ListItem);
            }
            else
            {
                Url = imageFromGallery.Image;
            }

            if (imageFromGallery.MediaDescription == null)
            {
                return;
            }

            Width = imageFromGallery.MediaDescription.Attributes.Width;
            Height = imageFromGallery.MediaDescription.Attributes.Height;
        }
    }
}
