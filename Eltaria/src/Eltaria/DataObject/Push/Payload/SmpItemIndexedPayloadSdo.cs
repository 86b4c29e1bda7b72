/*
 * Reports an indexed item with its CopId, PotId, creator and publish date.
 */
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public class SmpItemIndexedPayloadSdo
    {
        public Guid CopId { get; set; }
        public Guid PotId { get; set; }
        public Guid CreatorId { get; set; }
        public DateTime PublishDate { get; set; }
    }
}
