/*
 * One page of whitelist entries and the total item count across all pages.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.WhiteListedUsers
{
    public class WhiteListedUserListInfoSdo
    {
        public IList<WhiteListedUserItemSdo> ListPaginated { get; set; }
        public int NbTotalItems { get; set; }
    }
}
