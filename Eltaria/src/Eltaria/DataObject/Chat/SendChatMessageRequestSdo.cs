/*
 * Chat request for sending a message: text, encryption type, free-form metadata, an optional
 * OriginalMessageId and an AcknowledgmentId.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Chat
{
    public class SendChatMessageRequestSdo : ChatMessageRequestSdo
    {
        public Guid AcknowledgmentId { get; set; }
        public string Message { get; set; }
        public ChatMessageEncryptionTypeSdo EncryptionType { get; set; }
        /// <summary>
        /// Metadata values are untyped objects and the dictionary is null unless set.
        /// </summary>
        public Dictionary<string, object> Metadata { get; set; }
        public Guid? OriginalMessageId { get; set; }
    }
}
