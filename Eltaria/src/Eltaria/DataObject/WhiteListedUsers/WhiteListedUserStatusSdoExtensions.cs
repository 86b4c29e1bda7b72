/*
 * Only the register status counts as notifiable; every other status returns false.
 */
namespace Eltaria.DataObject.WhiteListedUsers
{
    public static class WhiteListedUserStatusSdoExtensions
    {
        public static bool IsNotifiable(this WhiteListedUserStatusSdo pucs)
        {
            return pucs == WhiteListedUserStatusSdo.register;
        }
    }
}
