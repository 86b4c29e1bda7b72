/*
 * Tells image entries from video entries; Image is 0 and the default.
 */
namespace Eltaria.DataObject.Media.MediaAccess
{
    public enum MediaGalleryItemType
    {
        Image,
        Video
    }
}
