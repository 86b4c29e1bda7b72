/*
 * A gallery result tagged Deletion that also records the index of the removed media item, as given
 * by the caller.
 */
namespace Eltaria.Mobile.Core.ViewModels.Medias
{
    public class MediaGalleryDeletionResult : MediaGalleryResult
    {
        public MediaGalleryDeletionResult(int deletedMediaIndex) : base(MediaGalleryResultType.Deletion)
        {
            DeletedMediaIndex = deletedMediaIndex;
        }

        public int DeletedMediaIndex { get; set; }
    }
}
