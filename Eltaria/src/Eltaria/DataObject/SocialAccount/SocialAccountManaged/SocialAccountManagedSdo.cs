/*
 * Managed social account record: id, account id and key, link, profile image, display name and a
 * last update time.
 */
using System;

namespace Eltaria.DataObject.SocialAccount.SocialAccountManaged
{
    public class SocialAccountManagedSdo
    {
        public Guid Id { get; set; }
        public string AccountId { get; set; }
        public string AccountKey { get; set; }
        public string Link { get; set; }
        public string ProfileImage { get; set; }
        public DateTime LastUpdate { get; set; }
        public string AccountDisplayName { get; set; }
    }
}
