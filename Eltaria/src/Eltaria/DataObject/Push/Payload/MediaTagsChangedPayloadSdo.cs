/*
 * Carries a whole media library record, plus the initiator and company ids, for a tags change.
 */
using Eltaria.DataObject.MediaLibrary;
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public class MediaTagsChangedPayloadSdo
    {
        public Guid InitiatorId { get; set; }
        public Guid CompanyId { get; set; }
        public MediaLibraryMediaSdo Media { get; set; }
    }
}
