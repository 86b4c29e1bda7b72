namespace Eltaria.DataObject.UserRequest
{
    /// <summary>
    /// A filter of the user request form list.
    /// </summary>
    public class UserRequestFormListFilterSdo
    {
        public UserRequestFormListFieldSdo Field { get; set; }
        public string JsonValue { get; set; }
    }
}
