/*
 * Chat request carrying one Id, for deleting a message.
 */
using System;

namespace Eltaria.DataObject.Chat
{
    public class DeleteChatMessageRequestSdo : ChatMessageRequestSdo
    {
        public Guid Id { get; set; }
    }
}
