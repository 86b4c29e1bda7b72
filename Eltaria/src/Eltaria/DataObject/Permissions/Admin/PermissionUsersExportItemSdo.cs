/*
 * Flattens a permission user row into strings and flags for export, inlining the grantor's
 * details.
 */
namespace Eltaria.DataObject.Permissions.Admin;

public class PermissionUsersExportItemSdo
{
    public string Firstname { get; set; }

    public string Lastname { get; set; }

    public string Email { get; set; }

    public bool IsAutomaticGrant { get; set; }

    public bool IsGroupGrant { get; set; }

    public string GroupName { get; set; }

    public bool IsAdmin { get; set; }

    public string GrantDate { get; set; }

    public string GrantorEmail { get; set; }

    public string GrantorFirstName { get; set; }

    public string GrantorLastName { get; set; }

    public PermissionUsersExportItemSdo()
    { }

    /// <summary>
    /// Null names, emails and grantor fields become empty strings, as does a missing grant date;
    /// GroupName is copied without that substitution, so it can stay null.
    /// </summary>
    public PermissionUsersExportItemSdo(PermissionUserListItemSdo it)
    {
        Firstname = it.Firstname ?? "";
        Lastname = it.Lastname ?? "";
        Email = it.Email ?? "";
        IsAutomaticGrant = it.IsAutomaticGrant;
        IsGroupGrant = it.IsGroupGrant;
        GroupName = it.GroupName;
        IsAdmin = it.IsAdmin;
        // The "s" format writes the sortable year-month-day, T, hour-minute-second form without a
        // time zone.
        GrantDate = it.GrantDate?.ToString("s") ?? "";
        GrantorEmail = it.Grantor?.Email ?? "";
        GrantorFirstName = it.Grantor?.Firstname ?? "";
        GrantorLastName = it.Grantor?.Lastname ?? "";
    }
}
