/*
 * Paging, type filter, list filter, sorting and optional audience input for a campaign list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Campaign;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Campaign
{
    public class CampaignFilterRequest
    {
        /// <summary>
        /// Page defaults to 1 and ItemPerPage to 50, with no cap applied here.
        /// </summary>
        public int Page { get; set; } = 1;
        public int ItemPerPage { get; set; } = 50;
        /// <summary>
        /// Every collection defaults to empty, so a body that omits them yields empty collections
        /// rather than null.
        /// </summary>
        public IEnumerable<CampaignTypeFilterSdo> Filter { get; set; } = Enumerable.Empty<CampaignTypeFilterSdo>();
        public List<CampaignListFilterSdo> FilteringList { get; set; } = new List<CampaignListFilterSdo>();
        public List<CampaignListSortingSdo> SortingList { get; set; } = new List<CampaignListSortingSdo>();
        public Guid? AudienceId { get; set; }
    }
}
