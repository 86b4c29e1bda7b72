using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Eltaria.DataObject.WebAPI.ApiRequests.Streams;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Streams
{
    /// <summary>
    /// All params to generate a streams list output
    /// </summary>
    public class StreamsListRequest
    {
        /// <summary>
        /// Min 1
        /// </summary>
        [Range(1, int.MaxValue)]
        public int Page { get; set; } = 1;

        /// <summary>
        /// Number streams to load. Max 100
        /// </summary>
        [Range(1, 100)]
        public int Count { get; set; } = 20;

        /// <summary>
        /// List of filters to use
        /// </summary>
        public List<StreamsListFilterSdo> FilteringList { get; set; } = new List<StreamsListFilterSdo>();

        /// <summary>
        /// List of sortings to apply
        /// </summary>
        public List<StreamsListSortingSdo> SortingList { get; set; } = new List<StreamsListSortingSdo>();
    }
}
