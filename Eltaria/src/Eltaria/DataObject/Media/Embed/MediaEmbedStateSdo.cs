/*
 * Processing states of an embedded media item, implicitly numbered 0 to 2.
 */
namespace Eltaria.DataObject.Media.Embed
{
    public enum MediaEmbedStateSdo
    {
        Uploaded,
        Processed,
        ProcessingError
    }
}
