/*
 * A company page linked to a user account; AssociatedPage has the same type, so pages can form a
 * nested chain. GetName picks the name to display.
 */
using System;
using Newtonsoft.Json;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.CompanyPage
{
    public class UserCompanyPageSdo
    {
        public UserCompanyPageSdo()
        {
            
        }
        public Guid SomId { get; set; }
        public String AccountId { get; set; }
        public String Name { get; set; }
        public String AccountUrl { get; set; }
        public String PermalinkName { get; set; }
        public String AccountProfilePicture { get; set; }
        public Boolean CanBeListenedByAdmin { get; set; }
        public SocialNetworkNameSdo SocialNetworkName { get; set; }
        public String UserName { get; set; }
        public DateTime LastUpdate { get; set; }
        public UserCompanyPageSdo AssociatedPage { get; set; }

        public string GetName()
        {
            // A null, empty or whitespace-only Name falls back to PermalinkName, which may itself
            // be null; e.g. Name "  " returns PermalinkName.
            if (string.IsNullOrWhiteSpace(Name))
                return PermalinkName;
            return Name;
        }
    }
}
