/*
 * Media library folder settings, explicitly numbered; IsAccessibleToUsers is obsolete yet keeps
 * value 1.
 */
namespace Eltaria.DataObject.MediaLibrary
{
    public enum MediaLibFolderSettingSdo
    {
        Name = 0,
        [System.Obsolete] IsAccessibleToUsers = 1,
        AuthorizedAudiences = 2,
        AuthorizedUsers = 3,
        AdminUsers = 4,
        Parent = 5
    }
}
