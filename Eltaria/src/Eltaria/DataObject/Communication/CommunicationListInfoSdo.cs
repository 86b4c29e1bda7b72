/*
 * Carries one page of upcoming communication items and a total item count, set independently.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Communication
{
    public partial class CommunicationListInfoSdo
    {
        public IList<CommunicationUpcomingItemSdo> CommunicationItemListPaginated { get; set; }
        public int NbTotalCommunicationItems { get; set; }
    }
}
