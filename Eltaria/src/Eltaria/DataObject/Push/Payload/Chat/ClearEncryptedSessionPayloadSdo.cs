/*
 * Names one receiving user and a list of other user ids for clearing an encrypted session.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Push.Payload.Chat
{
    public class ClearEncryptedSessionPayloadSdo
    {
        #region Properties

        public List<Guid> OtherUserIds { get; set; }
        public Guid ReceivingUserId { get; set; }

        #endregion
    }
}
