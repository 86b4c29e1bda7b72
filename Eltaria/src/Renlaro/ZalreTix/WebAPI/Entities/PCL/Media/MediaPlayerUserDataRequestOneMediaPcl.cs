/*
 * Identifies one media item for a user-data request by a required media id, plus optional grouping
 * ids that may be null.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    public class MediaPlayerUserDataRequestOneMediaPcl
    {
        public Guid MedId { get; set; }

        public Guid? SegGroupId { get; set; }

        public Guid? MediaLibFolderId { get; set; }
        public Guid? PotId { get; set; }
        public Guid? SacId { get; set; }
        public Guid? PscId { get; set; }
        public Guid? ChaId { get; set; }
    }
}
