using System;
using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.Post.Stats.Video
{
    /// <summary>
    /// Request to record a statistics event on an asset. Every identifier is optional, so the
    /// context decides which ones are filled.
    /// </summary>
    public class AddAssetStatsEventRequestSdo
    {
        public AddAssetStatsEventRequestSdo() {}

        /// <summary>
        /// Type of video event to store
        /// </summary>
        public AssetStatTypeSdo Event { get; set; }
        public AssetStatContextSdo Context { get; set; }

        /// <summary>
        /// ID of the post containing the video from which is rendered to the reader
        /// </summary>
        public Guid? PotId { get; set; }
        public Guid? ChaId { get; set; }
        public Guid? SacId { get; set; }
        public Guid? PscId { get; set; }
        public Guid? MedId { get; set; }
        public Guid? MediaLibFolderId { get; set; }

        /// <summary>
        /// Name/type of video provider, youtube, dailymotion, ...
        /// </summary>
        public string Provider { get; set; }
    }
}
