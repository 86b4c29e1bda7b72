/*
 * Member list query with search text, filters, sorting and a formatter; when the client omits
 * paging, it defaults to page 1 with 50 items.
 */
using System.Collections;
using System.Collections.Generic;
using Eltaria.DataObject.User.MembersDirectory;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users
{
    public class MembersListRequest
    {
        public string SearchTerm { get; set; }
        public IList<MembersFilterValueSdo> Filters { get; set; }
        public MembersSortValueSdo Sorting { get; set; }
        public int Page { get; set; } = 1;

        public int Count { get; set; } = 50;

        public MemberListFormatterSdo Formatter { get; set; }
    }
}
