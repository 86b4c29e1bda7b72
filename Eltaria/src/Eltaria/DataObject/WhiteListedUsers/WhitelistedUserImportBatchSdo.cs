/*
 * Outcome of one whitelist import batch: batch, company and creator ids, the trusted flag, counts
 * of input, valid, invalid, identical and invalid-domain lines, and the resulting user ids. The
 * class does not check that the counts add up.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WhitelistedUsers
{
    public class WhitelistedUserImportBatchSdo
    {
        public Guid Id { get; set; }
        public Guid CompanyId { get; set; }
        public Guid CreatorId { get; set; }
        public bool IsTrusted { get; set; }
        public int InputLines { get; set; }
        public int ValidLines { get; set; }
        public int InvalidLines { get; set; }
        public int IdenticalLines { get; set; }
        public int InvalidDomainLines { get; set; }

        public List<string> WhitelistedUserIds { get; set; }
    }
}
