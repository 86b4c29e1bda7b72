/*
 * Reports a media lock release by LockId; unlike the locked payload, the initiator here is
 * nullable.
 */
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public class MediaUnlockedPayloadSdo
    {
        public Guid MediaId { get; set; }
        public Guid CompanyId { get; set; }
        public Guid? InitiatorId { get; set; }
        public Guid LockId { get; set; }
    }
}
