/*
 * Holds the paging, filter and sort input for listing user request kinds.
 */
using Eltaria.DataObject.UserRequest;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.UserRequest
{
    /// <summary>
    /// Both lists start empty, so clients may leave them out.
    /// </summary>
    public class UserRequestKindListRequest
    {
        /// <summary>
        /// A list of filters
        /// </summary>
        public List<UserRequestKindListFilterSdo> FilteringList { get; set; } = new List<UserRequestKindListFilterSdo>();

        /// <summary>
        /// A list of sorters
        /// </summary>
        public List<UserRequestKindListSortingSdo> SortingList { get; set; } = new List<UserRequestKindListSortingSdo>();

        /// <summary>
        /// When the client sends no values, these defaults ask for page 1 with a Count of 100.
        /// </summary>
        public int Page { get; set; } = 1;
        public int Count { get; set; } = 100;
    }
}
