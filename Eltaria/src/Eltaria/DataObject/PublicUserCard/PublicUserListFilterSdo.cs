/*
 * Filters on one list field, with the filter value passed as a JSON string.
 */
namespace Eltaria.DataObject.PublicUserCard
{
    public class PublicUserListFilterSdo
    {
        public PublicUserListFieldSdo Field { get; set; }
        public string JsonValue { get; set; }
    }
}
