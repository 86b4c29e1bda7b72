/*
 * Base type for gallery entries: a type tag, the image shown and a display order. Subclasses fix
 * the tag through the protected constructor, and JSON goes through a dedicated converter.
 */
namespace Eltaria.DataObject.Media.MediaAccess
{
    using Eltaria.DataObject.JsonConverters.Media;

    using Newtonsoft.Json;

    [JsonConverter(typeof(MediaGalleryItemSdoConverter))]
    public abstract class MediaGalleryItemSdo
    {
        public MediaGalleryItemSdo()
        {
        }

        protected MediaGalleryItemSdo(MediaGalleryItemType type, ImageAccessSdo image, int order)
        {
            Type = type;
            Image = image;
            Order = order;
        }

        public MediaGalleryItemType Type { get; set; }

        public ImageAccessSdo Image { get; set; }

        public int Order { get; set; }
    }
}
