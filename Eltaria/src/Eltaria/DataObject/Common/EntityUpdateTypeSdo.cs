/*
 * Three update kinds; Add is 0, so an unset value means Add.
 */
namespace Eltaria.DataObject.Common
{
    public enum EntityUpdateTypeSdo
    {
        Add,
        Edit,
        Delete,
    }
}
