/*
 * Plain data holder pairing a CopId with a UsrId.
 */
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public class LastBadgeUpdatedPayloadSdo
    {
        public Guid CopId { get; set; }

        public Guid UsrId { get; set; }
    }
}
