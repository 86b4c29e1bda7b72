using System.Collections.Generic;

namespace Eltaria.DataObject.Forest
{
    /// <summary>
    /// The forest of the company and of the user: figures, timelines, planters, the user's trees and the pages showing them.
    /// </summary>
    public class ForestSdo
    {
        public ForestStatsSdo OurStats { get; set; }
        public ForestStatsSdo MyStats { get; set; }
        public ForestTimelineSdo OurTimeline { get; set; }
        public ForestTimelineSdo MyTimeline { get; set; }
        public List<PlanterSdo> Planters { get; set; }
        public List<TreeSdo> MyTrees { get; set; }
        public bool HasAnUnclaimedTree { get; set; }
        public ForestUrlsSdo Urls { get; set; }
    }
}
