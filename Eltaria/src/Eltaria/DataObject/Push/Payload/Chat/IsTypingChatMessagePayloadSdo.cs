/*
 * Chat payload of object type IsTyping that gives the typing user's id and first and last names.
 * Like the stop payload, it does not override GetUserId.
 */
using Eltaria.DataObject.Chat;
using System;

namespace Eltaria.DataObject.Push.Payload.Chat
{
    public class IsTypingChatMessagePayloadSdo : ChatMessageBasePayloadSdo
    {
        #region Constructors

        public IsTypingChatMessagePayloadSdo() : base(ChatMessageObjectType.IsTyping)
        {
        }

        #endregion

        #region Properties

        public Guid UserId { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }

        #endregion
    }
}
