/*
 * Columns of the request kind list: Name, CreatedBy, CreationDate.
 */
namespace Eltaria.DataObject.UserRequest
{
    public enum UserRequestKindListFieldSdo
    {
        Name = 0,
        CreatedBy = 1,
        CreationDate = 2
    }
}
