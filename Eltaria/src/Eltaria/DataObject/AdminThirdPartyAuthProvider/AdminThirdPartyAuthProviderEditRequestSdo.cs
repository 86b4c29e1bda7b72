/*
 * Same fields and rules as the create request, except that ClientId and ClientSecret must also be
 * at least three characters long. Scope stays optional, with no validation attributes.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.AdminThirdPartyAuthProvider
{
    public class AdminThirdPartyAuthProviderEditRequestSdo
    {
        [Required, MinLength(3)]
        public string Name { get; set; }

        [Required, MinLength(3)]
        public string Issuer { get; set; }
        
        [Required, Url]
        public string AuthorizationEndpoint { get; set; }
        
        public string Scope { get; set; }

        [Required, Url]
        public string TokenEndpoint { get; set; }

        [Required, MinLength(3)]
        public string ClientId { get; set; }
        [Required, MinLength(3)]
        public string ClientSecret { get; set; }
    }
}
