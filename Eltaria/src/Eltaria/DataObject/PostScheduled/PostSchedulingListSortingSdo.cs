/*
 * Describes one sort key for scheduled-post lists: field, direction and an integer priority.
 */
namespace Eltaria.DataObject.PostScheduled
{
    public class PostSchedulingListSortingSdo
    {
        public PostSchedulingListFieldSdo Field { get; set; }
        public bool IsDescending { get; set; }
        public int Priority { get; set; }
    }
}
