namespace Eltaria.DataObject.UserRequest
{
    /// <summary>
    /// A sorting of the user request form list.
    /// </summary>
    public class UserRequestFormListSortingSdo : UserRequestListSortingSdo
    {
        public UserRequestFormListFieldSdo Field { get; set; }
    }
}
