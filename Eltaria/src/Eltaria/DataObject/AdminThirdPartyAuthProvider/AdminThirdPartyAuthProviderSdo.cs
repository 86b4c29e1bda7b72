/*
 * Full view of a third-party auth provider: its name, issuer, endpoints, scope and client
 * credentials, plus a nullable last update date and last editor id and the editor's name.
 */
using System;

namespace Eltaria.DataObject.AdminThirdPartyAuthProvider
{
    public class AdminThirdPartyAuthProviderSdo
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Issuer { get; set; }

        public string AuthorizationEndpoint { get; set; }

        public string Scope { get; set; }

        public string TokenEndpoint { get; set; }

        public string ClientId { get; set; }

        public DateTime? LastUpdateDate { get; set; }

        public Guid? LastEditorId { get; set; }

        public string LastEditorFullname { get; set; }

        public string ClientSecret { get; set; }
    }
}
