using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Badge
{
    /// <summary>
    /// Removes a badge.
    /// </summary>
    public class RemoveBadgeRequestPcl
    {
        /// <summary>
        /// Id du Badge
        /// </summary>
        public Guid BadId { get; set; }
    }
}
