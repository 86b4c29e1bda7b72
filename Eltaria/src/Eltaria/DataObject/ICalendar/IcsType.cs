/*
 * Its sole type is PostLive, which is also the value of an unset field.
 */
namespace Eltaria.DataObject.ICalendar
{
    public enum IcsType
    {
        PostLive
    }
}
