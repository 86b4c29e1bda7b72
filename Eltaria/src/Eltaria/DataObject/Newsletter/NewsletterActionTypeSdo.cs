/*
 * Actions on a newsletter, from saving through previews to mailing.
 */
namespace Eltaria.DataObject.Newsletter
{
    public enum NewsletterActionTypeSdo
    {
        Save,
        Preview,
        MailingPreview,
        Mailing
    }
}
