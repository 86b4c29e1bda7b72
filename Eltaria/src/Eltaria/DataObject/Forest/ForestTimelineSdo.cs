using System.Collections.Generic;

namespace Eltaria.DataObject.Forest
{
    /// <summary>
    /// Trees planted and CO2 offset over time; each entry is [label, value].
    /// </summary>
    public class ForestTimelineSdo
    {
        public List<object[]> CO2OffsetTimeline { get; set; }
        public List<object[]> TreesPlantedTimeline { get; set; }
    }
}
