/*
 * Holds one page of newsletter list items and the total item count.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Newsletter;

namespace Eltaria.DataObject.Audience
{
	public class NewsletterListInfoSdo
	{
        public IList<NewsletterListItemSdo> ListPaginated { get; set; }
        public int NbTotalItems { get; set; }
    }
}
