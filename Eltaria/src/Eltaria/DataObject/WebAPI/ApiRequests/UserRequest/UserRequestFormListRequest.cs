/*
 * Holds the paging, filter and sort input for listing user request forms, with an optional
 * audience id.
 */
using Eltaria.DataObject.UserRequest;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.UserRequest
{
    public class UserRequestFormListRequest
    {
        /// <summary>
        /// A list of filters
        /// </summary>
        public List<UserRequestFormListFilterSdo> FilteringList { get; set; } = new List<UserRequestFormListFilterSdo>();

        /// <summary>
        /// A list of sorters
        /// </summary>
        public List<UserRequestFormListSortingSdo> SortingList { get; set; } = new List<UserRequestFormListSortingSdo>();

        /// <summary>
        /// When the client sends no values, these defaults ask for page 1 with a Count of 100.
        /// </summary>
        public int Page { get; set; } = 1;
        public int Count { get; set; } = 100;

        /// <summary>
        /// The audience id is optional, and null leaves the list without an audience.
        /// </summary>
        public Guid? AudienceId { get; set; }
    }
}
