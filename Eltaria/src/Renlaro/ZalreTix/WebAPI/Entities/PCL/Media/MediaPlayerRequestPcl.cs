using System;
using Eltaria.DataObject.ApiClients;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    /// <summary>
    /// Generic media player request; AudioPlayerRequestPcl maps onto it field by field, so the two
    /// property sets must stay aligned.
    /// </summary>
    public class MediaPlayerRequestPcl
    {
        /// <summary>
        /// One of the two device names an end-user could use (ios, android) : encapsulate?
        /// </summary>
        public DeviceName Device { get; set; }

        /// <summary>
        /// Version host application. To be used to determine if the app guys requests the right version
        /// of the player (through a version Query Param in the request)
        /// </summary>
        public Guid VersionId { get; set; }

        /// <summary>
        /// Application host id from which the request has been made
        /// </summary>
        public Guid? MobileAppId { get; set; }

        public Guid? MediaLibFolderId { get; set; }
        public Guid? PotId { get; set; }
        public Guid? SacId { get; set; }
        public Guid? PscId { get; set; }
        public Guid? ChaId { get; set; }

        /// <summary>
        /// NoStats and BypassCache default to false, meaning statistics are recorded and the cache
        /// is used unless the caller opts out.
        /// </summary>
        public Boolean NoStats { get; set; }
        public Boolean BypassCache { get; set; }

    }
}
