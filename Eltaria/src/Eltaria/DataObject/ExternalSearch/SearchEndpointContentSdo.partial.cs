/*
 * One culture-specific content text of a search endpoint, with a flag marking the default entry.
 */
using System;

namespace Eltaria.DataObject.ExternalSearch
{
    public class SearchEndpointContentSdo
    {
        public Guid SearchEndpointContentId { get; set; }
        public string Culture { get; set; }
        public string Content { get; set; }
        public bool IsDefault { get; set; }
    }
}
