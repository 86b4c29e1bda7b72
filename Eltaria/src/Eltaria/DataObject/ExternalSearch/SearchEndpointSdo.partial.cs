/*
 * Holds the full configuration of one company's external search endpoint. It has the URL and query
 * parameter name, the paths to the response items and total count, the type and content type, and
 * an optional connector, audience and Microsoft 365 entity. It also has update audit fields and
 * per-culture contents, headers and mappings.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.ExternalSearch
{
    public class SearchEndpointSdo
    {
        public Guid SearchEndpointId { get; set; }
        public Guid CompanyId { get; set; }
        public string Url { get; set; }
        public int Position { get; set; }
        public ExternalSearchTypeSdo Type { get; set; }
        public ExternalSearchContentTypeSdo ContentType { get; set; }
        public string Name { get; set; }
        public string QueryParamName { get; set; }
        public string ResponseTotalCountPath { get; set; }
        public string ResponseItemsPath { get; set; }
        public Guid? ConnectorId { get; set; }
        public Guid UpdatedById { get; set; }
        public DateTime UpdateDate { get; set; }
        public string UpdaterFullname { get; set; }
        public Guid? AudienceId { get; set; }
        public string AudienceName { get; set; }
        public ExternalSearchO365EntitySdo? O365Entity { get; set; }
        /// <summary>
        /// These lists have no initializer, so they are null until assigned.
        /// </summary>
        public List<SearchEndpointContentSdo> Contents { get; set; }
        public List<SearchEndpointHeaderSdo> Headers { get; set; }
        public List<SearchEndpointMappingSdo> Mappings { get; set; }
    }
}
