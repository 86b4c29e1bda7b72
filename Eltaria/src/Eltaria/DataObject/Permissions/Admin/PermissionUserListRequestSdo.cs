/*
 * Requests a page of a permission's users, defaulting to page 1 of 20; filter and sorting lists
 * start null.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Permissions.Admin;

public class PermissionUserListRequestSdo
{
    public int Count { get; set; } = 20;

    public int Page { get; set; } = 1;
    public List<PermissionUserListFilterSdo> FilteringList { get; set; }
    public List<PermissionUserListSortingSdo> SortingList { get; set; }
}
