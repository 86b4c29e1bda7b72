/*
 * Records a user's prognosis outcome for one match, with optional points and the user's culture.
 */
using System;

namespace Eltaria.DataObject.Competition
{
    public class ParticipantResultSdo
    {
        public int? Points { get; set; }
        public bool IsPrognosisWin { get; set; }
        public Guid UserId { get; set; }
        public Guid MatchId { get; set; }
        public string UserCulture { get; set; }
    }
}
