/*
 * A gallery result that carries only the Change type and no further data.
 */
namespace Eltaria.Mobile.Core.ViewModels.Medias
{
    public class MediaGalleryChangeResult : MediaGalleryResult
    {
        public MediaGalleryChangeResult() : base(MediaGalleryResultType.Change)
        {
        }
    }
}
