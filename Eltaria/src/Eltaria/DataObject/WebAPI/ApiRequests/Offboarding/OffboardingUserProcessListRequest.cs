/*
 * Paged, filtered and sorted listing of offboarding user processes; defaults are page 1 of 10, and
 * both lists start empty rather than null so they can be enumerated when the body omits them.
 */
using Eltaria.DataObject.WebAPI.ApiRequests.Offboarding.Filters;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Offboarding
{
    public class OffboardingUserProcessListRequest
    {
        public int Page { get; set; } = 1;
        public int Count { get; set; } = 10;
        public List<OffboardingUserProcessListFilterSdo> FilteringList { get; set; } = new List<OffboardingUserProcessListFilterSdo>();
        public List<OffboardingUserProcessListSortingSdo> SortingList { get; set; } = new List<OffboardingUserProcessListSortingSdo>();
    }
}
