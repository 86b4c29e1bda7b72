/*
 * Records a search endpoint's configuration together with the user who last edited it, built from
 * a SearchEndpointSdo. The endpoint id, company, position and audit fields of the source are not
 * copied.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.ExternalSearch
{
    public class SearchEndpointAdminLogEntrySdo
    {
        /// <summary>
        /// searchEndpointSdo must not be null, since its properties are read at once.
        /// </summary>
        public SearchEndpointAdminLogEntrySdo(SearchEndpointSdo searchEndpointSdo, UserListItemSdo user)
        {
            Url = searchEndpointSdo.Url;
            Type = searchEndpointSdo.Type;
            ContentType = searchEndpointSdo.ContentType;
            Name = searchEndpointSdo.Name;
            QueryParamName = searchEndpointSdo.QueryParamName;
            ResponseItemsPath = searchEndpointSdo.ResponseItemsPath;
            ResponseTotalCountPath = searchEndpointSdo.ResponseTotalCountPath;
            ConnectorId = searchEndpointSdo.ConnectorId;
            LastEditor = user;
            AudienceId = searchEndpointSdo.AudienceId;
            O365Entity = searchEndpointSdo.O365Entity;
            // These assignments share the source's list instances rather than copying them, so
            // later changes to the endpoint's lists show up in this entry too.
            Contents = searchEndpointSdo.Contents;
            Headers = searchEndpointSdo.Headers;
            Mappings = searchEndpointSdo.Mappings;
        }

        public string Url { get; set; }
        public ExternalSearchTypeSdo Type { get; set; }
        public ExternalSearchContentTypeSdo ContentType { get; set; }
        public string Name { get; set; }
        public string QueryParamName { get; set; }
        public string ResponseTotalCountPath { get; set; }
        public string ResponseItemsPath { get; set; }
        public Guid? ConnectorId { get; set; }
        public UserListItemSdo LastEditor { get; set; }
        public Guid? AudienceId { get; set; }
        public ExternalSearchO365EntitySdo? O365Entity { get; set; }
        /// <summary>
        /// The constructor always replaces these initial empty lists, so a null list on the source
        /// endpoint leaves null here.
        /// </summary>
        public List<SearchEndpointContentSdo> Contents { get; set; } = new List<SearchEndpointContentSdo>();
        public List<SearchEndpointHeaderSdo> Headers { get; set; } = new List<SearchEndpointHeaderSdo>();
        public List<SearchEndpointMappingSdo> Mappings { get; set; } = new List<SearchEndpointMappingSdo>();
    }
}
