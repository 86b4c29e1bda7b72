/*
 * Holds one match's schedule, result and prognosis settings, and decides from the current UTC time
 * whether a prognosis may still be made.
 */
using Newtonsoft.Json.Converters;
using Eltaria.DataObject.Prognostic;
using System;

namespace Eltaria.DataObject.Competition
{
    public class MatchSdo
    {
        public Guid MatchId { get; set; }
        public bool IsDrawPossible { get; set; }
        public DateTime BeginDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string DisplayName { get; set; }
        public DateTime MaxPronoDate { get; set; }
        public DateTime MinPronoDate { get; set; }

        public bool IsPrognosticable
        {
            get
            {
                // True only while the result is still Unknown and the current UTC time lies
                // between MinPronoDate and MaxPronoDate, both ends included; with a window of
                // 10:00 to 12:00 UTC, a check at 12:00 passes and one at 12:01 fails.
                return Result == MatchResultTypeSdo.Unknown && MinPronoDate <= DateTime.UtcNow && DateTime.UtcNow <= MaxPronoDate;
            }
        }
        public MatchResultTypeSdo Result { get; set; }
        public MatchPrognosisTypeSdo PrognosisType { get; set; }

        public int GroupOrder { get; set; }
        public Guid? CompetitionId { get; set; }

        public MatchSdo Clone()
        {
            // Copies MatchId, the dates, DisplayName, IsDrawPossible, Result and PrognosisType
            // into a new instance.
            return new MatchSdo()
            {
                MatchId = MatchId,
                IsDrawPossible = IsDrawPossible,
                BeginDate = BeginDate,
                MaxPronoDate = MaxPronoDate,
                MinPronoDate = MinPronoDate,
                EndDate = EndDate,
                DisplayName = DisplayName,
                Result = Result,
                PrognosisType = PrognosisType
            };
        }
    }
}
