/*
 * Holds only the sort direction for a list of user requests.
 */
namespace Eltaria.DataObject.UserRequest
{
    public class UserRequestListSortingSdo
    {
        public bool IsDescending { get; set; }
    }
}
