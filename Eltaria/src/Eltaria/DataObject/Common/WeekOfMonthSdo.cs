/*
 * Day is 0; First through Fourth are 1 to 4, and Last is 5.
 */
namespace Eltaria.DataObject.Common
{
    public enum WeekOfMonthSdo
    {
        Day,
        First,
        Second,
        Third,
        Fourth,
        Last
    }
}
