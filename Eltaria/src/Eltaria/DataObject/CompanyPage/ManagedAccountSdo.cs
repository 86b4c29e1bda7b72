/*
 * Managed social account: ids, link, names, profile image, description, network id, creation and
 * update dates. It also has three separate flags: IsActive, State and IsShareable.
 */
using System;
namespace Eltaria.DataObject.CompanyPage
{
    public class ManagedAccountSdo
    {
        public Guid Id { get; set; }
        public bool IsActive { get; set; }
        public String Link { get; set; }
        public String AccountId { get; set; }
        public String AccountKey { get; set; }
        public String AccountName { get; set; }
        public String AccountDisplayName { get; set; }
        public String UserName { get; set; }
        public String ProfileImage { get; set; }
        public String Description { get; set; }
        public Guid SocialNetworkId { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime LastUpdate { get; set; }
        public Boolean State { get; set; }
        public bool IsShareable { get; set; }
    }
}
