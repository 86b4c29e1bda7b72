/*
 * One past whitelist import in a list: id, trusted flag, creator details (the id may be null),
 * creation date, and how many users were added, removed and reactivated.
 */
using System;

namespace Eltaria.DataObject.WhitelistedUsers
{
    public class WhitelistedUserImportSdo
    {
        public Guid Id { get; set; }
        public bool IsTrusted { get; set; }

        public string CreatorFullname { get; set; }
        public Guid? CreatorId { get; set; }
        public string CreatorUsername { get; set; }
        public DateTime CreationDate { get; set; }

        public int AddedCount { get; set; }
        public int RemovedCount { get; set; }
        public int ReactivatedCount { get; set; }
    }
}
