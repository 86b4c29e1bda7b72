/*
 * Three modes; Default is 0, so it is also the value of an unset field.
 */
namespace Eltaria.DataObject.Media
{
    public enum MediaDisplayModeSdo
    {
        Default,
        Tiny,
        Multiple
    }
}
