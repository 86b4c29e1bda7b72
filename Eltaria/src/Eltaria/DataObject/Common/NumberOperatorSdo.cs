/*
 * Three comparison operators; Equal is 0 and the default.
 */
namespace Eltaria.DataObject.Common
{
    public enum NumberOperatorSdo
    {
        Equal,
        GreaterThan,
        LessThan
    }
}
