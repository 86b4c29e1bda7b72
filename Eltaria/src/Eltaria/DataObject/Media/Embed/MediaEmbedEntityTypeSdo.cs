/*
 * Kinds of entity a media embed belongs to, explicitly numbered.
 */
namespace Eltaria.DataObject.Media.Embed
{
    public enum MediaEmbedEntityTypeSdo
    {
        Post = 0,
        MediaLibrary = 1
    }
}
