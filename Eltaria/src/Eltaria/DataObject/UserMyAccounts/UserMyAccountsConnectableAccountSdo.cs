/*
 * Carries only the provider name of a connectable social account.
 */
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.UserMyAccounts
{
    public class UserMyAccountsConnectableAccountSdo
    {
        public SocialNetworkNameSdo ProviderName { get; set; }
    }
}
