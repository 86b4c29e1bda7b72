/*
 * Requests a page of group users with filter and sort lists; when no values are given, it asks for
 * page 1 with 5 items.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.UserGroup;

public class UserGroupUserListPagingRequestSdo
{
    public List<UserGroupListFilterSdo> FilteringList { get; set; }
    public List<UserGroupListSortingSdo> SortingList { get; set; }
 
    public int Count { get; set; } = 5;
    public int Page { get; set; } = 1;
}
