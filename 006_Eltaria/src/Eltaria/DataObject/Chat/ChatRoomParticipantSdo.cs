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
    /// False when either date is null, since lifted comparisons with null give false. A participant
    /// who joined but never left therefore counts as not connected.
    /// </summary>
    public bool IsConnected => LastJoinDate > LastLeaveDate;
    public byte[] IdentityKey { get; set; }
}
