/*
 * Two lowercase values: register is 0 and so the default, unregister is 1.
 */
namespace Eltaria.DataObject.WhiteListedUsers
{
    public enum WhiteListedUserStatusSdo
    {
        register, unregister
    }
}
