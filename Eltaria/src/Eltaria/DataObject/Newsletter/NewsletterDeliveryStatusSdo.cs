/*
 * Delivery status of a newsletter; Upcoming, not Draft, is 0 and the default.
 */
namespace Eltaria.DataObject.Newsletter
{
    public enum NewsletterDeliveryStatusSdo
    {
        Upcoming,
        Draft,
        Released
    }
}
