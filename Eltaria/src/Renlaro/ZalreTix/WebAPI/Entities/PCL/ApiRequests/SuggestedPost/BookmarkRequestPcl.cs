namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.SuggestedPost
{
    using System;

    /// <summary>
    /// A bookmark request model.
    /// </summary>
    public class BookmarkRequestPcl
    {
        /// <summary>
        /// Gets or sets the identifier of the suggested post.
        /// </summary>
        public Guid SuggestedPostId { get; set; }
    }
}
