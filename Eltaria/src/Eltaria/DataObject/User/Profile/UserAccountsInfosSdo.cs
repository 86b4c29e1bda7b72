/*
 * Gathers a user's connected networks, company pages, endorsement settings and executive accounts
 * in lists and string-keyed dictionaries. The constructor gives every property an empty
 * collection, so callers can enumerate them at once unless something later assigns null.
 * GetCompanyPageAccount finds the company-page list stored under a network name and picks the
 * first entry whose IsCompanyPage accepts the account id.
 */
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Company.CompanySocialNetwork;
using Eltaria.DataObject.CompanyPage;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.User.UserAssistant;

namespace Eltaria.DataObject.User.Profile
{
    public class UserAccountsInfosSdo
    {
        public UserAccountsInfosSdo()
        {
            CompanyPages = new List<ConnectedSocialNetworkSdo>();
            ConnectedSocialNetworks = new List<ConnectedSocialNetworkSdo>();
            EndorsementsList = new Dictionary<string, NetworkEndorsementSettingSdo>();
            UserSocialAccountsDictionary = new Dictionary<string, List<CompanyPageLightSdo>>();
            ConnectedSocialNetworksFull = new List<SocialNetworkConnectionSdo>();
            JsonMyExecutivesAccounts = new Dictionary<string, List<ExecutiveAccountSdo>>();
        }
        public List<ConnectedSocialNetworkSdo> CompanyPages { get; set; }

        public List<ConnectedSocialNetworkSdo> ConnectedSocialNetworks { get; set; }

        public Dictionary<string, NetworkEndorsementSettingSdo> EndorsementsList { get; set; }

        public Dictionary<string, List<CompanyPageLightSdo>> UserSocialAccountsDictionary { get; set; }

        public List<SocialNetworkConnectionSdo> ConnectedSocialNetworksFull { get; set; }

        public Dictionary<string, List<ExecutiveAccountSdo>> JsonMyExecutivesAccounts { get; set; }

        public CompanyPageLightSdo GetCompanyPageAccount(string sonName, string accountId)
        {
            // Returns null when the dictionary is null, when sonName is not a key, or when no
            // entry matches. Null entries in the list are passed over by the ?. test. A null
            // sonName makes ContainsKey throw.
            return UserSocialAccountsDictionary == null
                ? null
                : !UserSocialAccountsDictionary.ContainsKey(sonName)
                    ? null
                    : UserSocialAccountsDictionary[sonName].FirstOrDefault(it => it?.IsCompanyPage(accountId) == true);
        }
    }
}
