/*
 * Abstract base for chat message requests, carrying the targeted group's key and id.
 */
using Eltaria.DataObject.Push;

namespace Eltaria.DataObject.Chat;

public abstract class ChatMessageRequestSdo
{
    public PushGroupKeySdo TargetedGroup { get; set; }
    public Guid TargetedGroupId { get; set; }
}
