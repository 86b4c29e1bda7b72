/*
 * Modules that entity types fall under, numbered 0 to 9; Global is the default.
 */
namespace Eltaria.DataObject.PermissionScope
{
    public enum EntityTypeModuleSdo
    {
        Global,
        Dashboard,
        Content,
        Communication,
        SupportMyCause,
        Gamification,
        Users,
        Privacy,
        UserRequest,
        Configuration
    }
}
