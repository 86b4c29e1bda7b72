/*
 * Groups a user's external login details, the networks available for company pages and a list of
 * managed accounts.
 */
using System.Collections.Generic;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.CompanyPage
{
    public class MyCompanyPageSdo
    {
        public List<ExternalLoginDetails> UserAccountCpInfos { get; set; }
        public List<SocialNetworkSdo> AvailableNetworkCp { get; set; }
        public IEnumerable<ManagedAccountSdo> ManagedAccountList { get; set; }
    }
}
