/*
 * Pairs a mapping target with a path string for one culture of a search endpoint, and flags the
 * default entry.
 */
using System;

namespace Eltaria.DataObject.ExternalSearch
{
    public class SearchEndpointMappingSdo
    {
        public Guid SearchEndpointMappingId { get; set; }
        public ExternalSearchMappingTargetSdo Target { get; set; }
        public string Path { get; set; }
        public string Culture { get; set; }
        public bool IsDefault { get; set; }
    }
}
