/*
 * Groups newsletter items by delivery status, with separate totals for draft, upcoming and
 * released newsletters.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Newsletter
{ 
    public class NewsletterFilteredListSdo
    {
        public Dictionary<NewsletterDeliveryStatusSdo, List<NewsletterItemSdo>> List { get; set; }
        public int NbTotalDraft { get; set; }
        public int NbTotalUpcoming { get; set; }
        public int NbTotalReleased { get; set; }
    }
}
