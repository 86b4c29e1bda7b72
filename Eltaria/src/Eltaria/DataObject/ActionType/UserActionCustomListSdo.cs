/*
 * A page of users linked to a custom action, plus a separate total count.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.ActionType
{
    public class UserActionCustomListSdo
    {
        public IEnumerable<UserActionCustomSdo> UserListPaginated { get; set; }

        public int NbTotalUserHavingActionCustom { get; set; }
    }
}
