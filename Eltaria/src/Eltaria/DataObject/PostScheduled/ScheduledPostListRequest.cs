/*
 * Asks for a page of scheduled posts. Page and Count are each limited to 1–100 by Range
 * annotations, and the filter and sort lists may be null.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.PostScheduled
{
    public class ScheduledPostListRequest
    {
        [Range(1, 100)]
        public int Page { get; set; } = 1;

        [Range(1, 100)]
        public int Count { get; set; } = 20;

        public List<PostSchedulingListFilterSdo> FilteringList { get; set; }
        public List<PostSchedulingListSortingSdo> SortingList { get; set; }
    }
}
