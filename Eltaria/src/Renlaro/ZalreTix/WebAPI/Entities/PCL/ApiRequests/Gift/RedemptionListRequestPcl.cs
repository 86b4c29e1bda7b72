/*
 * Paging and search input for redemptions of one RwdId; Valid caps Count at 50, which is also its
 * default.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Gift
{
    public class RedemptionListRequestPcl
    {
        public void Valid()
        {
            Count = Math.Min(Count, 50);
        }

        public int Count { get; set; } = 50;
        public int Page { get; set; } = 1;
        public string Searchstr { get; set; } = "";

        public Guid RwdId { get; set; }
    }
}
