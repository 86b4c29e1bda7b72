/*
 * Holds three per-user capability flags for creating Ugc, sharing and commenting.
 */
namespace Eltaria.DataObject.Permissions
{
    public class UserPermissionInfosSdo
    {
        public bool CanCreateUgc { get; set; }
        public bool CanShare { get; set; }
        public bool CanComment { get; set; }
    }
}
