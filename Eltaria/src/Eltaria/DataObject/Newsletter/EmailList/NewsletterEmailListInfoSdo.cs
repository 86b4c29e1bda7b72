/*
 * One page of email list items together with a separate total item count.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Newsletter.EmailList
{
    public class NewsletterEmailListInfoSdo
    {
        public IList<NewsletterEmailItemSdo> ListPaginated { get; set; }
        public int NbTotalItems { get; set; }
    }
}
