using Eltaria.DataObject.ApiClients;
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Live
{
    /// <summary>
    /// Player request for a live stream. It has no folder or PotId fields, unlike the media player
    /// request.
    /// </summary>
    public class LivePlayerRequestPcl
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
        /// <summary>
        /// Preview and BypassCache default to false when not supplied.
        /// </summary>
        public Boolean Preview { get; set; }
        public Guid? SacId { get; set; }
        public Guid? PscId { get; set; }
        public Guid? ChaId { get; set; }
        public Boolean BypassCache { get; set; }
    }
}
