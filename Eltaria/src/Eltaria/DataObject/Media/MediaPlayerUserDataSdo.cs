/*
 * Carries the per-user part of player data for one media: statistics base data and the last view
 * position, each with its SAS URI.
 */
using System;

namespace Eltaria.DataObject.Media
{
    public class MediaPlayerUserDataSdo
    {
        public Guid MediaId { get; set; }
        public string SasUriForStatistics { get; set; }
        public AssetStatsSdo StatisticsBaseData { get; set; }
        public MediaTrackLastPositionSdo ViewLastPosition { get; set; }
        public string ViewLastPositionSasUri { get; set; }
    }
}
