/*
 * Paging input for a news feed: an optional Before date and an item Count.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.NewsFeed
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class NewsFeedListPcl
    {
        public DateTime? Before { get; set; }

        /// <summary>
        /// Count defaults to 50, and Range marks values outside 1 to 100 as invalid whenever
        /// annotations are validated.
        /// </summary>
        [Range(1, 100)]
        public int Count { get; set; } = 50;
    }
}
