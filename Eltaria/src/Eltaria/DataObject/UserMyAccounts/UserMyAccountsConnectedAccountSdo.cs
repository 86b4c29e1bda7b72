/*
 * Describes one connected social account: its identity, profile image, token expiry with a
 * renewable flag, and sharing capabilities. The expiry date is nullable.
 */
using Eltaria.DataObject.SocialNetwork;
using System;

namespace Eltaria.DataObject.UserMyAccounts
{
    public class UserMyAccountsConnectedAccountSdo
    {
        public Guid SocialAccountId { get; set; }
        public string Username { get; set; }
        public SocialNetworkNameSdo ProviderName { get; set; }
        public string ImageProfileUrl { get; set; }
        public DateTime? AccessTokenExpirationDate { get; set; }
        public bool RenewableToken { get; set; }
        public bool CanShare { get; set; }
        public bool CanShareQueue { get; set; }

    }
}
