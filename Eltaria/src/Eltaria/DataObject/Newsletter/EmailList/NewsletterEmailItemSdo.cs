/*
 * Newsletter email list row: the address, its status and the matching light user record.
 */
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.Newsletter.EmailList
{
    public class NewsletterEmailItemSdo
    {
        public string Email { get; set; }
        public NewsletterEmailStatusSdo Status { get; set; }
        public UserLightSdo User { get; set; }
    }
}
