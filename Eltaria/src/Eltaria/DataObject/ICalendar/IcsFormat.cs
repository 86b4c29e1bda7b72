/*
 * Its sole format is Outlook, which is also the value of an unset field.
 */
namespace Eltaria.DataObject.ICalendar
{
    public enum IcsFormat
    {
        Outlook
    }
}
