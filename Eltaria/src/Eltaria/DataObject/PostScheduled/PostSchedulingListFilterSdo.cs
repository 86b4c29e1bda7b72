/*
 * Pairs a list field with a filter value held as a JSON string.
 */
namespace Eltaria.DataObject.PostScheduled
{
    public class PostSchedulingListFilterSdo
    {
        public string JsonValue { get; set; }
        public PostSchedulingListFieldSdo Field { get; set; }
    }
}
