/*
 * Chat payload of object type Deleted that records the deletion type and the deleter's id and full
 * name.
 */
using Eltaria.DataObject.Chat;
using System;

namespace Eltaria.DataObject.Push.Payload.Chat
{
    public class ChatMessageDeletedPayloadSdo : ChatMessageBasePayloadSdo
    {
        #region Constructors

        public ChatMessageDeletedPayloadSdo() : base(ChatMessageObjectType.Deleted)
        {
        }

        #endregion

        #region Properties

        public ChatMessageDeletionTypeSdo DeletionType { get; set; }
        public Guid DeleterId { get; set; }
        public string DeleterFullname { get; set; }

        #endregion
    }
}
