/*
 * Paged, filtered and sorted user-profile list query with range-checked page and count; SetFilter
 * ensures the filter list holds the given Guid for the given field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Profile.UserProfile
{
    public class UserProfileAdminListRequest
    {
        [Range(1, 1000)]
        public int Page { get; set; } = 1;
        [Range(1, 500)]
        public int Count { get; set; } = 20;

        public List<UserProfileAdminListFilterSdo> FilteringList { get; set; } = new List<UserProfileAdminListFilterSdo>();

        public List<UserProfileAdminListSortingSdo> SortingList { get; set; } = new List<UserProfileAdminListSortingSdo>();

        public void SetFilter(UserProfileAdminListFieldSdo field, Guid fieldVal)
        {
            // A null list is replaced first so Select below does not throw.
            FilteringList ??= new List<UserProfileAdminListFilterSdo>();
            // Every existing entry with the same field gets the new value, so duplicates all
            // change; entries are updated in place and the list is rebuilt.
            FilteringList = FilteringList.Select(it =>
            {
                if (it.Field == field)
                {
                    it.JsonValue = fieldVal.ToString();
                }
                return it;
            }).ToList();

            // Appends only when no entry matched, so calling twice with one field adds once and
            // then overwrites.
            if (!FilteringList.Any(it => it.Field == field))
            {

                FilteringList.Add(new UserProfileAdminListFilterSdo(field, fieldVal));
            }
        }
    }

}
