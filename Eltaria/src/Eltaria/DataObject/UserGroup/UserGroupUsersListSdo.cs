/*
 * Holds one page of group users together with a total item count.
 */
using System.Collections.Generic;
namespace Eltaria.DataObject.UserGroup{
    
    public class UserGroupUsersListSdo{
        public IList<UserGroupUserListSdo> ListPaginated { get; set; }
        public int NbTotalItems { get; set; }
    }
}
