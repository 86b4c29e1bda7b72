/*
 * Eight media types; Unknown is 0 and Document is 7.
 */
namespace Eltaria.DataObject.Media
{
    public enum MediaTypeSdo
    {
        Unknown,
        Image,
        Video,
        Text,
        Audio,
        Pdf,
        Archive,
        Document
    }
}
