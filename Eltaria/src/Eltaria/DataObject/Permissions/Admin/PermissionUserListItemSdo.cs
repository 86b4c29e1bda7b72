/*
 * Describes one user holding a permission: identity, whether the grant was automatic or via a
 * group, admin flag, grantor and optional grant date.
 */
using System;
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.Permissions.Admin;

public class PermissionUserListItemSdo
{
    public Guid Id { get; set; }

    public string Firstname { get; set; }

    public string Lastname { get; set; }

    public string Email { get; set; }

    public bool IsAutomaticGrant { get; set; }

    public bool IsGroupGrant { get; set; }

    public string GroupName { get; set; }

    public bool IsAdmin { get; set; }

    public UserListItemSdo Grantor { get; set; }

    public DateTime? GrantDate { get; set; }
}
