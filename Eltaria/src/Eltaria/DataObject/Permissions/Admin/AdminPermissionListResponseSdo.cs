/*
 * Returns one page of admin permissions with the total item count across pages.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Permissions.Admin;

public class AdminPermissionListResponseSdo
{
    public int NbTotalItems { get; set; }

    public List<AdminPermissionItemSdo> PaginatedList { get; set; }
}
