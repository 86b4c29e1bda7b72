/*
 * Chat payload of object type HasStoppedTyping that identifies the user by UserId; GetUserId still
 * returns the base null for it.
 */
using Eltaria.DataObject.Chat;
using System;

namespace Eltaria.DataObject.Push.Payload.Chat
{
    public class HasStoppedTypingChatMessagePayloadSdo : ChatMessageBasePayloadSdo
    {
        #region Constructors

        public HasStoppedTypingChatMessagePayloadSdo() : base(ChatMessageObjectType.HasStoppedTyping)
        {
        }

        #endregion

        #region Properties

        public Guid UserId { get; set; }

        #endregion
    }
}
