/*
 * Reports a media file change in a company, with the initiator, the update time and the new file
 * size as a long.
 */
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public class MediaFileChangedPayloadSdo
    {
        public Guid CompanyId { get; set; }
        public Guid InitiatorId { get; set; }
        public Guid MediaId { get; set; }
        public DateTime UpdateDate { get; set; }
        public long FileSize { get; set; }
    }
}
