/*
 * Sort on one email list field, with a direction and an integer Priority among several sorts.
 */
namespace Eltaria.DataObject.Newsletter.EmailList
{
    public class NewsletterEmailListSortingSdo
    {
        public NewsletterEmailListFieldSdo Field { get; set; }
        public bool IsDescending { get; set; }
        public int Priority { get; set; }
    }
}
