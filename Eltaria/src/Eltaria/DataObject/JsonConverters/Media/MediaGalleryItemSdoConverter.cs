/*
 * Picks the media gallery item class, image or video, from its type field.
 */
using System;
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.Media.MediaAccess;

namespace Eltaria.DataObject.JsonConverters.Media
{
    public class MediaGalleryItemSdoConverter : JsonCreationConverter<MediaGalleryItemSdo>
    {
        protected override MediaGalleryItemSdo Create(System.Type objectType, JObject jObject)
        {
            var type = jObject.Value<string>("Type");
            if (string.IsNullOrEmpty(type))
            {
                // The property name is looked up case-sensitively, so a lowercase "type" key is
                // tried when "Type" is missing or empty.
                type = jObject.Value<string>("type");
            }

            System.Enum.TryParse(type, out MediaGalleryItemType itemType);

            switch (itemType)
            {
                case MediaGalleryItemType.Image:
                    return new MediaGalleryImageItemSdo();
                case MediaGalleryItemType.Video:
                    return new MediaGalleryVideoItemSdo();
                default:
                    // Any value that does not end up as Image or Video throws instead of returning
                    // null.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
