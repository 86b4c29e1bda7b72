/*
 * Carries the parameters of an audio player request and can turn them into a
 * MediaPlayerRequestPcl, so it can be passed wherever that general media player request is
 * expected.
 */
using System;
using Eltaria.DataObject.ApiClients;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    public class AudioPlayerRequestPcl
    {
        public DeviceName Device { get; set; }
        public Guid VersionId { get; set; }
        public Guid? MobileAppId { get; set; }
        public Guid? MediaLibFolderId { get; set; }
        public Guid? PotId { get; set; }
        public Guid? SacId { get; set; }
        public Guid? PscId { get; set; }
        public Guid? ChaId { get; set; }
        public Boolean NoStats { get; set; }
        public Boolean BypassCache { get; set; }

        /// <summary>
        /// Copies each of the ten properties one-to-one into a new MediaPlayerRequestPcl, with no
        /// validation or defaults, so a null SacId stays null; a property added here must also be
        /// added to this initializer or it is dropped.
        /// </summary>
        public MediaPlayerRequestPcl ToMediaPlayerRequest()
        {
            return new MediaPlayerRequestPcl
            {
                BypassCache = BypassCache,
                ChaId = ChaId,
                Device = Device,
                MediaLibFolderId = MediaLibFolderId,
                MobileAppId = MobileAppId,
                NoStats = NoStats,
                PotId = PotId,
                PscId = PscId,
                SacId = SacId,
                VersionId = VersionId
            };
        }
    }
}
