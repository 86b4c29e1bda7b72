/*
 * Gallery entry for a video: fixes Type to Video and passes the image and order to the base.
 */
namespace Eltaria.DataObject.Media.MediaAccess
{
    public class MediaGalleryVideoItemSdo : MediaGalleryItemSdo
    {
        public MediaGalleryVideoItemSdo()
        {
        }

        public MediaGalleryVideoItemSdo(ImageAccessSdo image, int order = 0)
            : base(MediaGalleryItemType.Video, image, order)
        {
        }
    }
}
