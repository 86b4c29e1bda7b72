/*
 * One applied list filter: the field and its value as a JSON string.
 */
namespace Eltaria.DataObject.SocialAccount.List
{
    public class SocialAccountListFilterSdo
    {
        public SocialAccountListFilterFieldSdo Field { get; set; }
        public string JsonValue { get; set; }
    }
}
