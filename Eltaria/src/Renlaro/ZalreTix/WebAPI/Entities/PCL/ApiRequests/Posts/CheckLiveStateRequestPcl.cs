namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts
{
    using System;

    /// <summary>
    /// The check live state request.
    /// </summary>
    public class CheckLiveStateRequestPcl
    {
        /// <summary>
        /// Gets or sets the post identifier.
        /// </summary>
        public Guid PotId { get; set; }
    }
}
