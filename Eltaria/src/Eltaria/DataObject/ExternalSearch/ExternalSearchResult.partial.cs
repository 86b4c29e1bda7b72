/*
 * One search hit from an external source. It holds the common display fields, optional details for
 * a file, a message or an event, and the endpoint, content type and search type it came from.
 */
using System;
using Eltaria.DataObject.ExternalSearch.MS365;
using Eltaria.DataObject.SharepointFolders;

namespace Eltaria.DataObject.ExternalSearch
{
    public class ExternalSearchResult
    {
        public string Title { get; set; }
        public string Desc { get; set; }
        public string Visual { get; set; }
        public string Url { get; set; }
        public DateTime Date { get; set; }
        public string Username { get; set; }
        public string Email { get; set; }
        public bool IsFolder { get; set; }
        public bool IsBase64Visual { get; set; }

        public DriveItemSdo FileInformations { get; set; }
        public MS365MessageSdo MessageInformations { get; set; }
        public MS365EventSdo EventInformations { get; set; }
		public string SearchEndpointName { get; set; }
        public ExternalSearchContentTypeSdo ContentType { get; set; }
        public ExternalSearchTypeSdo Type { get; set; }
        public Guid SearchEndpointId { get; set; }

    }
}
