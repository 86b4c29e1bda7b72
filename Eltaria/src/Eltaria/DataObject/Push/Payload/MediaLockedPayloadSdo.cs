/*
 * Reports a media lock with its LockId, a nullable owner and the time at which the lock times out.
 */
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public class MediaLockedPayloadSdo
    {
        public Guid MediaId { get; set; }
        public Guid CompanyId { get; set; }
        public Guid? OwnerId { get; set; }
        public Guid LockId { get; set; }
        public DateTime TimeOutDate { get; set; }
    }
}
