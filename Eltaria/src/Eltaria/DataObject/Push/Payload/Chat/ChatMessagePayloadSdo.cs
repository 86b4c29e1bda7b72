/*
 * Chat payload of object type Message. It holds the text, the creator's id and names, grouped
 * reactions with the caller's own reaction and a count, the encryption type, a metadata
 * dictionary, an optional embedded message, an acknowledgment id and a deleted flag.
 */
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Post;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Push.Payload.Chat
{
    public class ChatMessagePayloadSdo : ChatMessageBasePayloadSdo
    {
        #region Constructors

        public ChatMessagePayloadSdo() : base(ChatMessageObjectType.Message)
        {
        }

        #endregion

        #region Properties

        public string Message { get; set; }
        public Guid CreatorId { get; set; }
        public string CreatorFirstName { get; set; }
        public string CreatorLastName { get; set; }
        public List<GroupedChatMessageReactionsSdo> Reactions { get; set; }
        public PostAndCommentReactionTypeSdo? MyReactionType { get; set; }
        public int ReactionCount { get; set; }
        public ChatMessageEncryptionTypeSdo EncryptionType { get; set; }
        public Dictionary<string, object> Metadata { get; set; }
        /// <summary>
        /// Typed as the base payload, so the referenced message can be any chat payload subclass.
        /// </summary>
        public ChatMessageBasePayloadSdo OriginalMessage { get; set; }
        public Guid AcknowledgmentId { get; set; }
        public bool IsDeleted { get; set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns CreatorId, which is non-nullable, so the result is never null; it is Guid.Empty
        /// when the creator was not set.
        /// </summary>
        public override Guid? GetUserId()
        {
            return CreatorId;
        }

        #endregion
    }
}
