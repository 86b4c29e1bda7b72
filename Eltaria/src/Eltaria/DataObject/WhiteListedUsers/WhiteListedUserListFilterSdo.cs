/*
 * One filter on a whitelist field, with its value carried as a JSON string.
 */
namespace Eltaria.DataObject.WhiteListedUsers
{
    public class WhiteListedUserListFilterSdo
    {
        public WhiteListedUserListFieldSdo Field { get; set; }

        public string JsonValue { get; set; }
    }
}
