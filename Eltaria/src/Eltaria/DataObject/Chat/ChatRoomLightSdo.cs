/*
 * Compact chat room view with id, name, conversation type, media short id and encryption type,
 * without participants.
 */
namespace Eltaria.DataObject.Chat;

public class ChatRoomLightSdo
{
    public Guid RoomId { get; set; }
    public string RoomName { get; set; }
    public RoomConversationTypeSdo ConversationType { get; set; }
    public string MediaShortId { get; set; }
    public RoomEncryptionTypeSdo EncryptionType { get; set; }
}
