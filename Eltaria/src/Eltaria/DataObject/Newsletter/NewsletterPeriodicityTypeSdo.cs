/*
 * Period units for newsletter sending; Day is 0 and the default.
 */
namespace Eltaria.DataObject.Newsletter
{
    public enum NewsletterPeriodicityTypeSdo
    {
        Day,
        Week,
        Month,
        Year
    }
}
