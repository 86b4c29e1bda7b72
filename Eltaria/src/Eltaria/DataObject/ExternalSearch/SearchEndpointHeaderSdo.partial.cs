/*
 * One header name and value configured on a search endpoint.
 */
using System;

namespace Eltaria.DataObject.ExternalSearch
{
    public class SearchEndpointHeaderSdo
    {
        public Guid SearchEndpointHeaderId { get; set; }
        public string HeaderName { get; set; }
        public string HeaderValue { get; set; }
    }
}
