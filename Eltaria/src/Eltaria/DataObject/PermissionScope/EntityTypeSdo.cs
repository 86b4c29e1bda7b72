/*
 * Entity types a permission scope can cover, implicitly numbered from 0.
 */
namespace Eltaria.DataObject.PermissionScope
{
    public enum EntityTypeSdo
    {
        /// <summary>
        /// Declaration order sets each value, so ExternalSearch is 23; inserting a member earlier
        /// renumbers every later one.
        /// </summary>
        GlobalNotification,
        Challenge,
        Newsletter,
        Users,
        TrustedUsers,
        WhitelistedUsers,
        Audience,
        Badge,
        GdprRequest,
        ActionTypeCustom,
        Campaign,
        Statistics,
        ManagedRooms,
        Leads,
        MediaLibraryFolder,
        PostSoc,
        MyApps,
        Kudos,
        PostTag,
        UserRequest,
        UserRequestForm,
        WallOfFame,
        SupportMyCause,
        ExternalSearch
    }
}
