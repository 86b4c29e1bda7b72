/*
 * Describes an external search endpoint for admin create or edit: its type, URL, position, content
 * type, query parameter name and the response paths for items and total count. Contents, headers
 * and mappings define how requests are built and results mapped.
 */
using Eltaria.DataObject.ExternalSearch;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.ExternalSearch
{
	public class ExternalSearchAdminCreateEditRequest
	{ 
		public Guid SearchEndpointId { get; set; }
		public ExternalSearchTypeSdo Type { get; set; }
		public string? Url { get; set; }
		public int Position { get; set; }

		public ExternalSearchContentTypeSdo ContentType { get; set; }
		public ExternalSearchO365EntitySdo O365Entity { get; set; } // required if the type is externalsearchtype.o365
		public string? QueryParamName { get; set; }
		/// <summary>
		/// Both response paths default to empty strings rather than null.
		/// </summary>
		public string ResponseItemsPath { get; set; } = string.Empty;
		public string ResponseTotalCountPath { get; set; } = string.Empty;
		public Guid? ConnectorId { get; set; }

		/// <summary>
		/// If not empty: restriction. Only users of this department can access 
		/// the endpoint.
		/// </summary>
		public Guid? AudienceId { get; set; }

		/// <summary>
		/// These three lists have no initializer and are null when omitted.
		/// </summary>
		public List<SearchEndpointContentSdo> Contents { get; set; }
		public List<SearchEndpointHeaderSdo> Headers { get; set; }
		public List<SearchEndpointMappingSdo> Mappings { get; set; }
	}
}
