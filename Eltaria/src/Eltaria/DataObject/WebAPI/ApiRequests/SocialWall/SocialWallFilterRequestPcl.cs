/*
 * Holds the paging, filter and sort input for a social wall list.
 */
using Eltaria.DataObject.Extensions;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.SocialWall
{
    public class SocialWallFilterRequestPcl
    {
        /// <summary>
        /// Without client values, the request asks for page 1 with 50 items and empty lists.
        /// </summary>
        public int Page { get; set; } = 1;
        public int ItemPerPage { get; set; } = 50;

        public List<SocialWallFilterSdo> FilteringList { get; set; } = new List<SocialWallFilterSdo>();
        public List<SocialWallSortingSdo> SortingList { get; set; } = new List<SocialWallSortingSdo>();

        /// <summary>
        /// No field is checked, and every instance returns true.
        /// </summary>
        public bool IsValid()
        {
            return true;
        }
    }
}
