/*
 * Detailed chat room view: name, mute and admin flags, nested conversation infos, optional last
 * activity date, media reference and pin weight.
 */
namespace Eltaria.DataObject.Chat;

public class ChatRoomDetailSdo
{
    public Guid RoomId { get; set; }
    public string RoomName { get; set; }
    public bool IsMuted { get; set; }
    public bool IsAdmin { get; set; }
    public ChatRoomConversationInfosSdo ConversationInfos { get; set; }
    public DateTime? LastActivityDate { get; set; }
    public string MediaShortId { get; set; }
    public Guid MediaId { get; set; }
    public int PinWeight { get; set; }
}
