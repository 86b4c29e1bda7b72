/*
 * Export query holding search text, filter and sort values, plus company and user Guids and an
 * admin flag carried on the request itself.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.User.MembersDirectory;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users
{
    public class MembersExportRequest
    {
        public string SearchTerm { get; set; }
        public List<MembersFilterValueSdo> Filters { get; set; }
        public MembersSortValueSdo Sorting { get; set; }

        public Guid CompanyId { get; set; }
        public Guid UserId { get; set; }
        public bool IsAdmin { get; set; }
    }
}
