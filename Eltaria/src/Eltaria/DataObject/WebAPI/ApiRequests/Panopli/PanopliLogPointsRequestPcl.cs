/*
 * Paged, searchable log-points query with an optional audience, filters and sorts; the search
 * string and both lists start non-null.
 */
using Eltaria.DataObject.Rewards;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Panopli
{
    public class PanopliLogPointsRequestPcl
    {
        /// <summary>
        /// Range accepts 1 to 50, and the default sits at the top of that range.
        /// </summary>
        [Range(1, 50)]
        public int Count { get; set; } = 50;
        public Guid? AudienceId { get; set; }
        public int Page { get; set; } = 1;

        public string Searchstr { get; set; } = "";
        public List<RewardLogPointsFilterSdo> FilteringList { get; set; } = new List<RewardLogPointsFilterSdo>();
        public List<RewardLogPointsSortingSdo> SortingList { get; set; } = new List<RewardLogPointsSortingSdo>();
    }
}
