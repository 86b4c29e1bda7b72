/*
 * Plain data holder that pairs a MediaLibraryMediaSdo with the initiating user id and the company
 * id.
 */
using Eltaria.DataObject.MediaLibrary;

namespace Eltaria.DataObject.Push.Payload
{
    public class MediaAddedInLibraryPayloadSdo
    {
        public MediaLibraryMediaSdo Media { get; set; }

        public System.Guid InitiatorId { get; set; }

        public System.Guid CompanyId { get; set; }
    }
}
