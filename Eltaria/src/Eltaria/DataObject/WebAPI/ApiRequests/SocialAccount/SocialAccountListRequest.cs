/*
 * Two request shapes for social accounts: a paged, filtered and sorted list with defaults of page
 * 1 of 10 and empty lists.
 */
using Eltaria.DataObject.Social.Rss;
using Eltaria.DataObject.SocialAccount.List;
using Eltaria.DataObject.SocialNetwork;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.SocialAccount
{
    public class SocialAccountListRequest
    {
        public List<SocialAccountListFilterSdo> FilteringList { get; set; } = new List<SocialAccountListFilterSdo>();

        public List<SocialAccountListSortingSdo> SortingList { get; set; } = new List<SocialAccountListSortingSdo>();

        public int Page { get; set; } = 1;

        public int Count { get; set; } = 10;
    }

    /// <summary>
    /// Names a social network and a name, with an optional SoaId and RSS feed details.
    /// </summary>
    public class SocialAccountNetworkUrlRequest
    {
        public SocialNetworkNameSdo SocialNetwork { get; set; }
        public string Name { get; set; }
        public Guid? SoaId { get; set; }
        public RssFeedInfosSdo RssFeedInfos { get; set; }
    }
}
