/*
 * Builds media view models from gallery items. Single images become image view models, and whole
 * galleries become list view models. The list view model comes in three forms: with embedded
 * players, with native players, or with no players. Single videos get a video view model that uses
 * the item's image URL as its preview and takes one player of either kind.
 */
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Media.MediaAccess;
using Eltaria.DataObject.MediaPlayers;
using Eltaria.Mobile.Core.ViewModels.Medias;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class MediaGalleryItemSdoExtensions
    {
        /// <summary>
        /// Each element goes through ToMediaImageViewModel with the same size and parent. Null
        /// elements therefore produce empty image view models rather than being skipped.
        /// </summary>
        public static IEnumerable<EltariaMediaViewModel> ToMediaImageViewModels(this IEnumerable<MediaGalleryItemSdo> medias,
                                                                MediaSize size,
                                                                MediaGalleryViewModel parent = null)
        {
            return medias.Select(m => m.ToMediaImageViewModel(size, parent)).ToList();
        }

        public static EltariaMediaViewModel ToMediaImageViewModel(this MediaGalleryItemSdo media,
                                                    MediaSize size,
                                                    MediaGalleryViewModel parent = null)
        {
            // A null item, or one without an image, yields a parameterless image view model, and
            // size and parent are dropped in that case.
            if (media?.Image == null)
            {
                return new EltariaMediaImageViewModel();
            }

            return new EltariaMediaImageViewModel(parent, media, size);
        }

        /// <summary>
        /// The overloads of ToMediaListViewModel differ only in which player list, if any, the list
        /// view model receives. Overload resolution on the player list type picks the constructor.
        /// </summary>
        public static EltariaMediaListViewModel ToMediaListViewModel(this IEnumerable<MediaGalleryItemSdo> medias,
                                                                       List<EmbedMediaPlayerSdo> embeddedMediaPlayers,
                                                                       string defaultUrl,
                                                                       MediaSize size)
        {
            return new EltariaMediaListViewModel(medias, embeddedMediaPlayers, defaultUrl, size);
        }

        public static EltariaMediaVideoViewModel ToMediaVideoViewModel(this MediaGalleryItemSdo media,
                                                                    EmbedMediaPlayerSdo embeddedMediaPlayer,
                                                                    MediaSize size,
                                                                    MediaGalleryViewModel parent = null)
        {
            // The media item itself must be non-null because it is dereferenced. A missing image
            // only makes the URL null.
            return new EltariaMediaVideoViewModel(parent, media.Image?.Url, embeddedMediaPlayer, size);
        }

        public static EltariaMediaListViewModel ToMediaListViewModel(this IEnumerable<MediaGalleryItemSdo> medias,
                                                                       List<NativeMediaPlayerSdo> nativeMediaPlayers,
                                                                       string defaultUrl,
                                                                       MediaSize size)
        {
            return new EltariaMediaListViewModel(medias, nativeMediaPlayers, defaultUrl, size);
        }

        /// <summary>
        /// The player-free overload passes just the items, default URL and size.
        /// </summary>
        public static EltariaMediaListViewModel ToMediaListViewModel(this IEnumerable<MediaGalleryItemSdo> medias,
                                                                       string defaultUrl,
                                                                       MediaSize size)
        {
            return new EltariaMediaListViewModel(medias, defaultUrl, size);
        }

        public static EltariaMediaVideoViewModel ToMediaVideoViewModel(this MediaGalleryItemSdo media,
                                                                    NativeMediaPlayerSdo nativeMediaPlayers,
                                                                    MediaSize size,
                                                                    MediaGalleryViewModel parent = null)
        {
            // Same construction as the embedded-player variant, with a native player passed in its
            // place.
            return new EltariaMediaVideoViewModel(parent, media.Image?.Url, nativeMediaPlayers, size);
        }
    }
}
