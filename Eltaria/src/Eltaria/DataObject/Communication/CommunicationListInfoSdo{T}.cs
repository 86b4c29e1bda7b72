/*
 * Generic page of communication items, each wrapped with its allowed actions, plus a total item
 * count for paging.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Communication
{
    public partial class CommunicationListInfoSdo<T>
        where T : CommunicationItemSdo
    {
        public List<Eltaria.DataObject.PermissionScope.EntityActionsWrapper<T>> CommunicationItemListPaginated { get; set; }
        public int NbTotalCommunicationItems { get; set; }
    }
}
