/*
 * Describes a social network's company-page entry for a user's accounts view as capability flags
 * plus the user's page list. SetPages stores the list and, only for the "profile" origin, derives
 * the two admin flags from it. For other origins those flags keep whatever values were set before.
 */
using Eltaria.DataObject.CompanyPage;
using Eltaria.DataObject.SocialNetwork;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.UserMyAccounts
{
    public class UserMyAccountsCompanyPageSdo
    {
        public SocialNetworkNameSdo NetworkName { get; set; }
        public string PictoSN { get; set; }
        public bool IsManagedNetwork { get; set; }
        public bool CanShare { get; set; }
        public bool CanShareQueue { get; set; }
        public bool CanDisconnectOnly { get; set; }
        public bool CanAllowAdminsToListen { get; set; }
        public bool CheckUserRights { get; set; }
        public List<UserCompanyPageSdo> UserPagesList { get; set; }
        public bool HasAdminUsers { get; set; }
        public bool CurrentUserIsAdmin { get; set; }

        public void SetPages(List<UserCompanyPageSdo> pages, string origin)
        {
            UserPagesList = pages;
            if(origin == "profile")
            {
                // The expression is false for a null list as well as an empty one, so neither flag
                // is set then. The flags are never cleared here.
                if(true == pages?.Any())
                {
                    HasAdminUsers = true;
                    CurrentUserIsAdmin = true;
                }
            }
        }
    }
}
