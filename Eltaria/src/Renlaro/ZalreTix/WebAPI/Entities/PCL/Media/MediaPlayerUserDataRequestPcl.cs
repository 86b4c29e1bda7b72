using System;
using System.Collections.Generic;
using Eltaria.DataObject.ApiClients;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    /// <summary>
    /// Pcl version of media player request
    /// Native properties are not directly used for Prism to encapsulate such data
    /// into a dedicated class
    /// </summary>
    public class MediaPlayerUserDataRequestPcl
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

        public List<MediaPlayerUserDataRequestOneMediaPcl> MediaInfos { get; set; }

        public bool NoStats { get; set; }
        public bool BypassCache { get; set; }
    }
}
