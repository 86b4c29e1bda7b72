using Eltaria.DataObject.UserGroup;
using System;

namespace Eltaria.DataObject.WallOfFame.Api
{
    /// <summary>
    /// What a wall of fame endpoint is asked for: group, period and the shape of the groups returned.
    /// </summary>
    public class WallOfFameEndpointRequestSdo
    {
        public Guid? GroupId { get; set; }
        public WallOfFameTimingPeriodSdo? TimingPeriod { get; set; }
        public DateTime? CustomStartInUtc { get; set; }
        public DateTime? CustomEndInUtc { get; set; }
        public bool BuildWofFilters { get; set; }
        public UserGroupFormatSdo? UserGroupFormat { get; set; }
    }
}
