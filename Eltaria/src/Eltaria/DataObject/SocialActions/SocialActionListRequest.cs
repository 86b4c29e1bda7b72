/*
 * Paging, filtering and sorting request for social-action lists; Page and Count default to 1 and
 * 20.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.SocialActions
{
    public class SocialActionListRequest
    {
        [Range(1, 100)]
        public int Page { get; set; } = 1;
        [Range(1, 100)]
        public int Count { get; set; } = 20;
        /// <summary>
        /// Neither list has an initializer, so both are null unless the caller supplies them.
        /// </summary>
        public List<SocialActionListFilterSdo> FilteringList { get; set; }
        public List<SocialActionListSortingSdo> SortingList { get; set; }
    }
}
