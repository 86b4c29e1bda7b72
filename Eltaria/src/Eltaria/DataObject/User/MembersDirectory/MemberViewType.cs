/*
 * Viewer role in the members directory: none, user or admin.
 */
namespace Eltaria.DataObject.User.MembersDirectory;

public enum MemberViewType
{
    None = 0,
    User = 1,
    Admin = 2
}
