/*
 * Holds account bookkeeping: ids, the social network's Guid, an active flag and two timestamps
 * that are DateTime.MinValue when unset.
 */
using System;

namespace Eltaria.DataObject.SocialAccount
{
    public class SocialAccountMetaSdo
    {
        public Guid Id { get; set; }
        public string AccountId { get; set; }
        public Guid SocialNetworkId { get; set; }
        public bool IsActive { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime LastUpdate { get; set; }
    }
}
