/*
 * Two intervals; DAY is 0, so an unset value means DAY.
 */
namespace Eltaria.DataObject.Dashboard
{
    public enum EnumIntervalSdo
    {
        DAY,
        MONTH,
    }
}
