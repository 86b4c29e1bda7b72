/*
 * Holds a metadata key as a const, which callers copy in at compile time.
 */
namespace Eltaria.DataObject.Media
{
    public static class MediaMetadataKeys
    {
        public const string ChatRoomId = "chat_room_id";
    }
}
