/*
 * Login details with the provider as an enum and short name, a company pages state and the company
 * pages.
 */
using System.Collections.Generic;
using Eltaria.DataObject.SocialAccount;

namespace Eltaria.DataObject.SocialNetwork
{
    public class ExternalLoginDetails : ExternalLogin
    {
        public SocialNetworkNameSdo ProviderType { get; set; }
        public string ProviderShortName { get; set; }
        public CompanyPagesState userPagesState { get; set; }
        public IEnumerable<SocialAccountSdo> CompanyPages { get; set; }
    }
}
