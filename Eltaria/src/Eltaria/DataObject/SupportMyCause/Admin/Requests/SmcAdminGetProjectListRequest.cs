/*
 * Paged admin project list query: Page defaults to 1 and Count to 5, and the filter and sort lists
 * start empty rather than null, so an unset list is safe to iterate; AudienceId may be null.
 */
using Eltaria.DataObject.SupportMyCause.Admin.Filters.Projects;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.SupportMyCause.Admin.Requests
{
    public class SmcAdminGetProjectListRequest
    {
        public int Page { get; set; } = 1;

        public int Count { get; set; } = 5;

        public List<AdminProjectListFilterSdo> FilteringList { get; set; } = new List<AdminProjectListFilterSdo>();

        public List<AdminProjectListSortingSdo> SortingList { get; set; } = new List<AdminProjectListSortingSdo>();

        public Guid? AudienceId { get; set; }
    }
}
