/*
 * Columns of the newsletter email list: status, user name, last update.
 */
namespace Eltaria.DataObject.Newsletter.EmailList
{
    public enum NewsletterEmailListFieldSdo
    {
        Status,
        UserName,
        LastUpdate
    }
}
