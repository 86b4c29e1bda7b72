/*
 * Bundles a match with its competitors, group and location, and builds a deep copy of the whole
 * set.
 */
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Competition
{
    public class MatchFullSdo
    {
        public MatchSdo Match { get; set; }
        public List<MatchCompetitorSdo> Participants { get; set; }
        public MatchGroupSdo MatchGroup { get; set; }
        public MatchLocationSdo MatchLocation { get; set; }

        public MatchFullSdo Clone()
        {
            // Match, MatchGroup and Participants are used without null checks and must be set
            // before cloning; only MatchLocation may be null, and each competitor is cloned into a
            // new list.
            return new MatchFullSdo()
            {
                Match = this.Match.Clone(),
                MatchGroup = this.MatchGroup.Clone(),
                MatchLocation = this.MatchLocation?.Clone(),
                Participants = this.Participants.Select(s => s.Clone()).ToList()
            };
        }
    }
}
