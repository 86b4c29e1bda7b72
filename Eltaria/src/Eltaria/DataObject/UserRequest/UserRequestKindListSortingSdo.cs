namespace Eltaria.DataObject.UserRequest
{
    /// <summary>
    /// A sorting of the user request kind list.
    /// </summary>
    public class UserRequestKindListSortingSdo : UserRequestListSortingSdo
    {
        public UserRequestKindListFieldSdo Field { get; set; }
    }
}
