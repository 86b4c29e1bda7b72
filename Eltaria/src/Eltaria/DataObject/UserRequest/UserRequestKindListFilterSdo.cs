namespace Eltaria.DataObject.UserRequest
{
    /// <summary>
    /// A filter of the user request kind list.
    /// </summary>
    public class UserRequestKindListFilterSdo
    {
        public UserRequestKindListFieldSdo Field { get; set; }
        public string JsonValue { get; set; }
    }
}
