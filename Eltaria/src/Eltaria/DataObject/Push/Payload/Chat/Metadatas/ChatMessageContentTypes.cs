/*
 * Chat message content kinds, valued by declaration order from None 0 to Audio 5.
 */
namespace Eltaria.DataObject.Push.Payload.Chat.Metadatas
{
    public enum ChatMessageContentTypes
    {
        None,
        Media,
        Gif,
        WebLink,
        Document,
        Audio
    }
}
