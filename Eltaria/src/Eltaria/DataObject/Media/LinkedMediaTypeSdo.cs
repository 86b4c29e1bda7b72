/*
 * Two thumbnail kinds; EmbedMediaThumbnail is 0 and PdfMediaThumbnail is 1.
 */
namespace Eltaria.DataObject.Media
{
    public enum LinkedMediaTypeSdo
    {
        EmbedMediaThumbnail,
        PdfMediaThumbnail
    }
}
