/*
 * Chat payload of object type Confirmed that adds only an AcknowledgmentId, which is Guid.Empty
 * unless set.
 */
using Eltaria.DataObject.Chat;
using System;

namespace Eltaria.DataObject.Push.Payload.Chat
{
    public class ChatMessageConfirmedPayloadSdo : ChatMessageBasePayloadSdo
    {
        #region Constructors

        public ChatMessageConfirmedPayloadSdo() : base(ChatMessageObjectType.Confirmed)
        {
        }

        #endregion

        #region Properties

        public Guid AcknowledgmentId { get; set; }

        #endregion
    }
}
