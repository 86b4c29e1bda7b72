/*
 * Gallery entry for an image: fixes Type to Image and passes the image and order to the base.
 */
namespace Eltaria.DataObject.Media.MediaAccess
{
    public class MediaGalleryImageItemSdo : MediaGalleryItemSdo
    {
        public MediaGalleryImageItemSdo()
        {
        }

        public MediaGalleryImageItemSdo(ImageAccessSdo image, int order = 0)
            : base(MediaGalleryItemType.Image, image, order)
        {
        }
    }
}
