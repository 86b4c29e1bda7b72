/*
 * Validates match predictions. Each PrognosticSdo is one predicted outcome, which may be tied to a
 * participant and a score. The extension method checks a whole list against the match's
 * participant ids, then applies per-entry rules for Winner predictions or score-consistency rules
 * for Score predictions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Eltaria.DataObject.Prognostic
{
    public class PrognosticSdo
    {
        public Guid? ParticipantId { get; set; }
        public MatchResultTypeSdo Type { get; set; }
        public int? Score { get; set; }
        public int EarnedPoints { get; set; }

        /// <summary>
        /// Win and Loss must name a participant and Draw must not; Draw is also valid only when the
        /// match allows it. For example, a Draw with a ParticipantId set fails even when draws are
        /// allowed.
        /// </summary>
        public bool IsValid(bool isDrawPossible)
        {
            switch (Type)
            {
                case MatchResultTypeSdo.Unknown:
                    return false;

                case MatchResultTypeSdo.Win:
                case MatchResultTypeSdo.Loss:
                    return ParticipantId != null;

                case MatchResultTypeSdo.Draw:
                    return isDrawPossible && ParticipantId == null;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Copies Type, Score and ParticipantId only, so EarnedPoints is 0 in the copy.
        /// </summary>
        public PrognosticSdo Clone()
        {
            return new PrognosticSdo
            {
                Type = Type,
                Score = Score,
                ParticipantId = ParticipantId
            };
        }
    }

    public static class PrognosticSdoExtensions
    {
        public static bool IsValid(this List<PrognosticSdo> prognostics, MatchPrognosisTypeSdo prognosisType, bool isDrawPossible, List<Guid> participantIds)
        {
            // Rejects any entry that names a participant not in participantIds. Entries without a
            // participant pass this check.
            if (prognostics.Where(p => p.ParticipantId != null).Select(p => p.ParticipantId).Any(patId => !participantIds.Contains(patId.Value)))
            {
                return false;
            }

            // Rejects a list that has more than one entry for the same participant.
            if (!participantIds.All(patId => prognostics.Count(p => p.ParticipantId == patId) <= 1))
            {
                return false;
            }

            switch (prognosisType)
            {
                case MatchPrognosisTypeSdo.Winner:
                    return prognostics.All(p => p.IsValid(isDrawPossible));

                case MatchPrognosisTypeSdo.Score:
                    // This rejects the set when any participant lacks exactly one entry. With
                    // participants A and B and one entry for A, the set fails this check.
                    if (participantIds.Any(patId => prognostics.Count(p => p.ParticipantId == patId) != 1))
                    {
                        return false;
                    }

                    // Score mode needs a score on every entry and no entry of type Unknown.
                    if (!prognostics.All(p => p.Score != null) || prognostics.Any(p => p.Type == MatchResultTypeSdo.Unknown))
                    {
                        return false;
                    }

                    if (!isDrawPossible)
                    {
                        // Without draws, exactly one Win is required and its score must be at
                        // least each other entry's score. For example, Win 2 against Loss 2 passes
                        // here, while in the draw-allowed branch the winner needs strictly more.
                        if (prognostics.Count(p => p.Type == MatchResultTypeSdo.Win) == 1)
                        {
                            return prognostics.Where(p => p.Type != MatchResultTypeSdo.Win).All(loser => prognostics.FirstOrDefault(p => p.Type == MatchResultTypeSdo.Win).Score.Value >= loser.Score.Value);
                        }
                        return false;

                    }
                    else
                    {
                        // When a draw is possible, an all-draw set needs equal scores, while a set
                        // with exactly one winner needs the winner's score above each other entry's.
                        if (prognostics.All(p => p.Type == MatchResultTypeSdo.Draw))
                        {
                            // Every entry is compared with every other one, so all the scores must
                            // be identical.
                            return prognostics.All(p => prognostics.All(otherProno => otherProno.Score.Value == p.Score.Value));
                        }
                        if (prognostics.Count(p => p.Type == MatchResultTypeSdo.Win) == 1)
                        {
                            var winner = prognostics.First(p => p.Type == MatchResultTypeSdo.Win);
                            return prognostics.Where(p => p.Type != MatchResultTypeSdo.Win).All(loser => winner.Score.Value > loser.Score.Value);
                        }
                        return false;
                    }

                default:
                    throw new ArgumentOutOfRangeException("prognosisType", prognosisType, null);
            }
        }
    }
}
