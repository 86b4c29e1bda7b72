/*
 * Minimal batch of whitelisted user ids to insert for a company, with the batch id and the creator
 * id.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WhitelistedUsers
{
    public class SmallWhitelistedUserInsertBatchSdo
    {
        public Guid Id { get; set; }
        public Guid CompanyId { get; set; }
        public Guid CreatorId { get; set; }
        public List<string> WhitelistedUserIds { get; set; }

    }
}
