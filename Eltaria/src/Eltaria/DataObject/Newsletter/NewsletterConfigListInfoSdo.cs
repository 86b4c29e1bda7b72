/*
 * Holds one page of newsletter summary items, each inside an EntityActionsWrapper, with the
 * overall item count that pagination needs.
 */
using Eltaria.DataObject.PermissionScope;
using System.Collections.Generic;

namespace Eltaria.DataObject.Newsletter
{
    public class NewsletterConfigListInfoSdo
    {
        public List<EntityActionsWrapper<NewsletterConfigItemSdo>> NewsletterItemListPaginated { get; set; }

        /// <summary>
        /// Needed for the pagination
        /// </summary>
        public int NbTotalNewsletterItems { get; set; }
    }
}
