/*
 * Chat payload of object type List. It carries other chat payloads typed as the base class, so
 * each element can be any subclass, plus a list type and a continuation token.
 */
using Eltaria.DataObject.Chat;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Push.Payload.Chat
{
    public class ChatMessageListPayloadSdo : ChatMessageBasePayloadSdo
    {
        #region Constructors

        public ChatMessageListPayloadSdo() : base(ChatMessageObjectType.List)
        {
        }

        #endregion

        #region Properties

        public List<ChatMessageBasePayloadSdo> Messages { get; set; }
        public ChatMessageListType ListType { get; set; }
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string ContinuationToken { get; set; } = String.Empty;

        #endregion
    }
}
