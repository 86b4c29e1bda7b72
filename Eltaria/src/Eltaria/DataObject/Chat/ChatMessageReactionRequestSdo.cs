/*
 * Requests a reaction on a chat message, adding reaction fields to the inherited group-targeting
 * fields.
 */
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Chat;

public class ChatMessageReactionRequestSdo : ChatMessageRequestSdo
{
    public Guid Id { get; set; }
    public ChatMessageReactionTypeSdo? Type { get; set; }
    public PostAndCommentReactionTypeSdo Reaction { get; set; }
}
