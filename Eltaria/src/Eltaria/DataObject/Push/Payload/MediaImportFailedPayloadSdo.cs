/*
 * Reports a failed media import, carrying the company, initiator and media ids plus the import
 * request itself.
 */
using System;
using Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary;

namespace Eltaria.DataObject.Push.Payload
{
    public class MediaImportFailedPayloadSdo
    {
        public Guid CompanyId { get; set; }
        public Guid InitiatorId { get; set; }
        public Guid MediaId { get; set; }
        public MediaImportToLibraryRequest ImportRequest { get; set; }
    }
}
