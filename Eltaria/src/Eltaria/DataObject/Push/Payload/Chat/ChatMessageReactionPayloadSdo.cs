/*
 * Two chat payloads for reaction changes, with object types ReactionCreated and ReactionDeleted.
 * Both carry the reacting user's id, the grouped reactions and a count. Only the created payload
 * names the reaction type.
 */
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Post;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Push.Payload.Chat
{
    public class ChatMessageReactionCreatedPayloadSdo : ChatMessageBasePayloadSdo
    {
        #region Constructors

        public ChatMessageReactionCreatedPayloadSdo() : base(ChatMessageObjectType.ReactionCreated)
        {
        }

        #endregion

        #region Properties

        public PostAndCommentReactionTypeSdo ReactionType { get; set; }
        public Guid UserId { get; set; }
        public List<GroupedChatMessageReactionsSdo> Reactions { get; set; }
        public int ReactionCount { get; set; }
        #endregion
    }

    /// <summary>
    /// Has no ReactionType property, so this payload does not itself name which reaction was
    /// removed.
    /// </summary>
    public class ChatMessageReactionDeletedPayloadSdo : ChatMessageBasePayloadSdo
    {
        #region Constructors

        public ChatMessageReactionDeletedPayloadSdo() : base(ChatMessageObjectType.ReactionDeleted)
        {
        }
        #endregion

        #region Properties

        public List<GroupedChatMessageReactionsSdo> Reactions { get; set; }
        public Guid UserId { get; set; }
        public int ReactionCount { get; set; }

        #endregion
    }
}
