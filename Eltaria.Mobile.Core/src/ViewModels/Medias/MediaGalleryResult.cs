/*
 * The base for gallery outcomes, where each subclass fixes its MediaGalleryResultType through the
 * protected constructor.
 */
namespace Eltaria.Mobile.Core.ViewModels.Medias
{
    public abstract class MediaGalleryResult
    {
        protected MediaGalleryResult(MediaGalleryResultType type)
        {
            Type = type;
        }

        public MediaGalleryResultType Type { get; set; }
    }
}
