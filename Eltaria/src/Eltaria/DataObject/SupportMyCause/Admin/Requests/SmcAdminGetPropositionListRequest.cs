/*
 * Paged admin proposition list query: Page defaults to 1 and Count to 5, and the filter and sort
 * lists start empty rather than null, so an unset list can be iterated.
 */
using Eltaria.DataObject.SupportMyCause.Admin.Filters.Propositions;
using System.Collections.Generic;

namespace Eltaria.DataObject.SupportMyCause.Admin.Requests
{
    public class SmcAdminGetPropositionListRequest
    {
        public int Page { get; set; } = 1;

        public int Count { get; set; } = 5;

        public List<AdminPropositionListFilterSdo> FilteringList { get; set; } = new List<AdminPropositionListFilterSdo>();

        public List<AdminPropositionListSortingSdo> SortingList { get; set; } = new List<AdminPropositionListSortingSdo>();
    }
}
