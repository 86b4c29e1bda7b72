/*
 * Filter on one email list field, with its value carried as JSON text.
 */
namespace Eltaria.DataObject.Newsletter.EmailList
{
    public class NewsletterEmailListFilterSdo
    {
        public NewsletterEmailListFieldSdo Field { get; set; }
        public string JsonValue { get; set; }
    }
}
