/*
 * Holds one date's scores already scaled for a graph, as built by UserEaScoreSdo.GetGraphData,
 * which scales each raw count against a fixed reference count.
 */
using System;

namespace Eltaria.DataObject.EaScore
{
    public class UserEaScoreGraphDataSdo
    {
        public double Reading { get; set; }
        public double Ugc { get; set; }
        public double Internal { get; set; }
        public double Shares { get; set; }
        public double Likes { get; set; }
        public double B2B { get; set; }
        public double B2C { get; set; }
        public double Rank { get; set; }
        public double Clicks { get; set; }

        public DateTime Date { get; set; }
        public bool IsDefaultNoData { get; set; }
    }
}
