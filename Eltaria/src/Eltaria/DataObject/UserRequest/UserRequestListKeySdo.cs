/*
 * Named user request lists; AdminAllOverdue 0 is the only one.
 */
namespace Eltaria.DataObject.UserRequest
{
    public enum UserRequestListKeySdo
    {
        AdminAllOverdue = 0
    }
}
