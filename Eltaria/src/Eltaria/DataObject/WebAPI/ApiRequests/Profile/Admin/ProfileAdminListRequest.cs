/*
 * Paged, filtered and sorted profile list query; validation allows pages 1 to 1000 and counts 1 to
 * 500, with defaults of page 1 of 20 and empty lists.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
namespace Eltaria.DataObject.WebAPI.ApiRequests.Profile.Admin
{
    public class ProfileAdminListRequest
    {
        [Range(1, 1000)]
        public int Page { get; set; } = 1;
        [Range(1, 500)]
        public int Count { get; set; } = 20;

        public List<ProfileAdminListFilterSdo> FilteringList { get; set; } = new List<ProfileAdminListFilterSdo>();

        public List<ProfileAdminListSortingSdo> SortingList { get; set; } = new List<ProfileAdminListSortingSdo>();
    }
}
