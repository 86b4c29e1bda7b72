/*
 * Returns one paginated list of public user items together with a separate total item count.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.PublicUserCard
{
    public class PublicUserListInfoSdo
    {
        public IList<PublicUserItemSdo> ListPaginated { get; set; }
        public int NbTotalItems { get; set; }
    }
}
