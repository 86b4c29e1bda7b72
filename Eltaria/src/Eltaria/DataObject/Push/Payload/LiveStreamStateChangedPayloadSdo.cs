/*
 * Plain data holder for a live stream state change: PotId, OrgId, change date, the new state as
 * free text and a readiness flag.
 */
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public class LiveStreamStateChangedPayloadSdo
    {
        public Guid PotId { get; set; }
        public Guid OrgId { get; set; }
        public DateTime ChangeDate { get; set; }
        public string NewState { get; set; }
        public bool StreamIsReady { get; set; }
    }
}
