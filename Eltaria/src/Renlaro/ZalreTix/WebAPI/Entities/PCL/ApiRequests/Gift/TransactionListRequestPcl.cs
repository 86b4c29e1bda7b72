/*
 * Paging input with free-form sort and filter expression strings, both empty by default.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Gift
{
    public class TransactionListRequestPcl
    {
        public void Valid()
        {
            // Caps Count at 50, so 80 becomes 50 while smaller values stay.
            Count = Math.Min(Count, 50);
        }

        public int Count { get; set; } = 50;
        public int Page { get; set; } = 1;

        public string SortExpression { get; set; } = "";

        public string FilterExpression { get; set; } = "";
    }
}
