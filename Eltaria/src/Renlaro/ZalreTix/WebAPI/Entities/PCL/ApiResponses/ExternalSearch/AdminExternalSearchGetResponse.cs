/*
 * Returns one external search endpoint wrapped with its entity actions, together with the ordered
 * available languages and the ordered user content languages.
 */
using System.Collections.Generic;
using Eltaria.DataObject.ExternalSearch;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.PermissionScope;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.ExternalSearch
{
    public class AdminExternalSearchGetResponse : ControllerResponsePcl
    {
        public EntityActionsWrapper<SearchEndpointSdo> SearchEndpoint { get; set; }

        public List<OrderedLanguageSdo> AvailableLanguages { get; set; }
        
        public List<OrderedUserContentCultureSdo> UserContentLanguages { get; set; }
    }
}
