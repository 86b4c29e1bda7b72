/*
 * Statuses of a newsletter email address, numbered 0 to 6; names mix lower and camel case.
 */
namespace Eltaria.DataObject.Newsletter.EmailList
{
    public enum NewsletterEmailStatusSdo
    {
        invalidformat,
        invaliddomain,
        desactivated,
        registerInCop,
        registerInCopNetwork,
        unregister,
        declineNewsletter
    }
}
