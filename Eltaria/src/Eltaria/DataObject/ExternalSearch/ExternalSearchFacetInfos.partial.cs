/*
 * Describes one external search source as a facet: its id, position, name and hit count, flags for
 * a general or authentication error, and the authorization URL, request and method.
 */
using System;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication;

namespace Eltaria.DataObject.ExternalSearch
{
    public class ExternalSearchFacetInfos
    {
        public Guid Id { get; set; }
        public int Position { get; set; }
        public string Name { get; set; }
        public int Count { get; set; }
        public bool HasError { get; set; }
        public bool HasAuthenticationError { get; set; }
        public string AuthorizationUrl { get; set; }
        public AuthorizationRequestUrlResponse AuthorizationRequest { get; set; }
        public string AuthorizationMethod { get; set; }
    }
}
