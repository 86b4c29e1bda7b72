/*
 * Paged whitelist query with filters, sort keys and a trusted flag. It asks for page 1 with 5
 * items unless these are set.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.WhiteListedUsers
{
    public class WhiteListedUserPagingRequestSdo
    {
        public bool IsTrusted { get; set; }
        public List<WhiteListedUserListFilterSdo> FilteringList { get; set; }
        public List<WhiteListedUserListSortingSdo> SortingList { get; set; }
        public int Count { get; set; } = 5;
        public int Page { get; set; } = 1;
    }
}
