/*
 * Cursor paging input: an item count plus the last seen item's Guid.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Ugc
{
    public class MyContentRequest
    {
        public int Count { get; set; }
        public Guid LastId { get; set; }
    }
}
