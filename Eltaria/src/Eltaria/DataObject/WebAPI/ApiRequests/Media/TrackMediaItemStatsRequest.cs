using System;
using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Media
{
    /// <summary>
    /// Class TrackMediaItemStatsRequest.
    /// </summary>
    public class TrackMediaItemStatsRequest
    {
        /// <summary>
        /// Gets or sets the medi ID.
        /// </summary>
        /// <value>The medi ID.</value>
        public Guid MedId { get; set; }

        /// <summary>
        /// Gets or sets the folder ID.
        /// </summary>
        /// <value>The folder ID.</value>
        public Guid? FolderId { get; set; }

        /// <summary>
        /// Gets or sets the type of the stat.
        /// </summary>
        /// <value>The type of the stat.</value>
        public AssetStatTypeSdo StatType { get; set; }

        /// <summary>
        /// Gets or sets the stat context.
        /// </summary>
        /// <value>The stat context.</value>
        public MediaStatContextSdo StatContext { get; set; }
    }
}
