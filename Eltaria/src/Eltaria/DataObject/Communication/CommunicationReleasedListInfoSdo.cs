/*
 * Non-generic page of released items with their allowed actions, plus a total item count for
 * paging.
 */
using System.Collections.Generic;
using Eltaria.DataObject.PermissionScope;

namespace Eltaria.DataObject.Communication
{
    public class CommunicationReleasedListInfoSdo
    {
        public List<EntityActionsWrapper<CommunicationReleasedItemSdo>> CommunicationItemListPaginated { get; set; }
        public int NbTotalCommunicationItems { get; set; }
    }
}
