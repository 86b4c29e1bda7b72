/*
 * Reports a media item's new name together with the company and initiator ids.
 */
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public class MediaNameChangedPayloadSdo
    {
        public Guid CompanyId { get; set; }
        public Guid InitiatorId { get; set; }
        public Guid MediaId { get; set; }
        public string Name { get; set; }
    }
}
