/*
 * Turns shareable media records into upload image view models. One image size is chosen for the
 * whole set from its count and the device's album setting, and then each item's URL is taken from
 * its external link or built through the image CDN.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post.Share.ShareOption;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.ViewModels.Upload;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class ShareableMediaExtensions
    {
        public static IEnumerable<UploadImageViewModel> ToUploadImageViewModels(this IEnumerable<ShareableMediaSdo> medias)
        {
            MediaSize albumSize;
            // With album display on, four or more medias give XXLarge and two or three give
            // ExtraLarge. One item, no items, or album display off give Original. For 5 items on
            // an album-enabled device, every URL asks for XXLarge.
            if (medias.Safe().Count() > 3 && EltariaApp.Instance.CurrentDevice.IsAlbumDisplayEnabled)
            {
                albumSize = MediaSize.XXLarge;
            }
            else if (medias.Safe().Count() > 1 && EltariaApp.Instance.CurrentDevice.IsAlbumDisplayEnabled)
            {
                albumSize = MediaSize.ExtraLarge;

            }
            else
            {
                albumSize = MediaSize.Original;
            }

            return medias.Select(m => m.ToUploadImageViewModel(albumSize)).ToList();
        }

        public static UploadImageViewModel ToUploadImageViewModel(this ShareableMediaSdo media, MediaSize size)
        {
            // A non-empty external URL wins and the size is then unused; only CDN media use the
            // short id and size.
            var url = !string.IsNullOrEmpty(media.ExternalMediaUrl)
                ? media.ExternalMediaUrl
                : ImageCdnService.GetMediaUrlFromShortId(media.Short, size);

            return new UploadImageViewModel(null, url, MediaStyleSdo.ShareOption)
            {
                ShortId = media.Short,
                Order = media.Order,
                MediaKey = media.Key   
            };
        }
    }
}
