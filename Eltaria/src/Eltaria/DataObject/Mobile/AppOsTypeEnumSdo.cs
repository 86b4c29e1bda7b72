/*
 * Device platform kinds, explicitly numbered, with Unknow as 0 and the default.
 */
namespace Eltaria.DataObject.Mobile
{
    public enum AppOsTypeEnumSdo
    {
        Unknow = 0,
        Droid = 1,
        Touch = 2,
        WinPhone = 3,
        Embedded = 4,
        Windows = 5
    }
}
