/*
 * Groups a chat room's participant ids with its conversation and encryption types.
 */
namespace Eltaria.DataObject.Chat;

public class ChatRoomConversationInfosSdo
{
    public IEnumerable<Guid> ParticipantsIds { get; set; }
    public RoomConversationTypeSdo ConversationType { get; set; }
    public RoomEncryptionTypeSdo EncryptionType { get; set; }
}
