/*
 * Pairs a match participant with its outcome in that match and can make a deep copy of both.
 */
using Newtonsoft.Json.Converters;
using Eltaria.DataObject.Prognostic;

namespace Eltaria.DataObject.Competition
{
    public class MatchCompetitorSdo
    {
        public ParticipantSdo Participant { get; set; }
        public ParticipationSdo Participation { get; set; }
        public bool IsWinner
        {
            get
            {
                // False when Participation is null, and also for any result other than Win.
                return Participation?.Result == MatchResultTypeSdo.Win;
            }
        }

        public MatchCompetitorSdo Clone()
        {
            // Each part is cloned only when present, so a null Participant or Participation stays
            // null in the copy.
            return new MatchCompetitorSdo()
            {
                Participant = this.Participant?.Clone(),
                Participation = this.Participation?.Clone(),
            };
        }
    }
}
