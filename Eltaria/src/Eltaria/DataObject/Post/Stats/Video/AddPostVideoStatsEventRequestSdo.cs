using System;

namespace Eltaria.DataObject.Post.Stats.Video
{
    /// <summary>
    /// Request to record a video event on a post. PotId is required, while the account and media
    /// identifiers may be null.
    /// </summary>
    public class AddPostVideoStatsEventRequestSdo
    {
        public AddPostVideoStatsEventRequestSdo() {}

        /// <summary>
        /// Type of video event to store
        /// </summary>
        public PostVideoStatsEventSdo Event { get; set; }

        /// <summary>
        /// Is video marked as a live play by an administrator?
        /// </summary>
        public bool IsLive { get; set; }

        /// <summary>
        /// ID of the post containing the video from which is rendered to the reader
        /// </summary>
        public Guid PotId { get; set; }

        /// <summary>
        /// Corresponding social channel (Twitter/Facebook/Google Drive/...) of the end user
        /// </summary>
        public Guid? SacId { get; set; }

        /// <summary>
        /// Corresponding for business account of the end user
        /// </summary>
        public Guid? PscId { get; set; }

        /// <summary>
        /// Corresponding native media ID.
        /// Can be null if video post is using a video URL and if we have found a way to track video in an iframe.
        /// </summary>
        public Guid? MedId { get; set; }

        /// <summary>
        /// Name/type of video provider, youtube, dailymotion, ...
        /// </summary>
        public string Provider { get; set; }
    }
}
