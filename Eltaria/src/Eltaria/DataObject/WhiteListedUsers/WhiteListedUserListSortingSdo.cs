/*
 * One sort key on a whitelist field, with its direction and its priority among several keys.
 */
namespace Eltaria.DataObject.WhiteListedUsers
{
    public class WhiteListedUserListSortingSdo
    {
        public WhiteListedUserListFieldSdo Field { get; set; }
        public bool IsDescending { get; set; }
        public int Priority { get; set; }
    }
}
