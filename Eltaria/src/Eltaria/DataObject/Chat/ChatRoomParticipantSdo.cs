namespace Eltaria.DataObject.Chat;

/// <summary>
/// Member of a chat room.
/// </summary>
public class ChatRoomParticipantSdo
{
    public Guid Id { get; set; }
    public string Firstname { get; set; }
    public string Lastname { get; set; }
    public bool HasJoined { get; set; }
    public bool IsCreator { get; set; }
    public bool IsAdmin { get; set; }
    public DateTime? LastLeaveDate { get; set; }
    public DateTime? LastJoinDate { get; set; }
    /// <summary>
    /// False when the join date is null. A participant who joined but never left counts as connected;
    /// otherwise the last join must be later than the last leave.
    /// </summary>
    public bool IsConnected => LastJoinDate.HasValue && (!LastLeaveDate.HasValue || LastJoinDate > LastLeaveDate);
    public byte[] IdentityKey { get; set; }
}
