/*
 * Chat request carrying one Id, for removing a message reaction.
 */
using System;

namespace Eltaria.DataObject.Chat
{
    public class RemoveChatMessageReactionRequestSdo : ChatMessageRequestSdo
    {
        public Guid Id { get; set; }
    }
}
