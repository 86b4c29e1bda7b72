namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts
{
    using System;

    /// <summary>
    /// The post stats request.
    /// </summary>
    public class PostStatsRequestPcl
    {
        /// <summary>
        /// Gets or sets the post identifier.
        /// </summary>
        public Guid PostId { get; set; }
    }
}
