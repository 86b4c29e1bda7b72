/*
 * Tells the receiving user, by id only, which user's identity has changed.
 */
using System;

namespace Eltaria.DataObject.Push.Payload.Chat
{
    public class UserIdentityChangedPayloadSdo
    {
        #region Properties

        public Guid ReceivingUserId { get; set; }
        public Guid ChangingIdentityUserId { get; set; }

        #endregion
    }
}
