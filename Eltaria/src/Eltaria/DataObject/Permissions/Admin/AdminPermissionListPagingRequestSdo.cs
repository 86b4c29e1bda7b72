/*
 * Requests a page of admin permissions with filters and sortings; no defaults are set, so Count
 * and Page start at 0.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Permissions.Admin;

public class AdminPermissionListPagingRequestSdo
{
    public int Count { get; set; }

    public int Page { get; set; }

    public List<AdminPermissionListFilterSdo> FilteringList { get; set; }

    public List<AdminPermissionListSortingSdo> SortingList { get; set; }
}
