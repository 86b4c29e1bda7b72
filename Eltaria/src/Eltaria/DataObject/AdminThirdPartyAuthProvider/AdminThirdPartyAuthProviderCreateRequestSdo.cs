/*
 * Input for creating a third-party auth provider. DataAnnotations require a Name and Issuer of at
 * least three characters, URL-formatted authorization and token endpoints, and a client id and
 * secret; Scope is optional.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.AdminThirdPartyAuthProvider
{
    public class AdminThirdPartyAuthProviderCreateRequestSdo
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

        [Required]
        public string ClientId { get; set; }

        [Required]
        public string ClientSecret { get; set; }
    }
}
