/*
 * Holds one page of user list items and the total item count.
 */
using System.Collections.Generic;
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.Audience
{
	public class UserListInfoSdo
	{
        public IList<UserListItemSdo> ListPaginated { get; set; }
        public int NbTotalItems { get; set; }
    }
}
