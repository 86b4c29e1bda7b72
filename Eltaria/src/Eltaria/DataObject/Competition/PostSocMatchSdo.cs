using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Prognostic;

namespace Eltaria.DataObject.Competition
{
    /// <summary>
    ///     Représente un match
    /// </summary>
    public class PostSocMatchSdo : MatchFullSdo
    {
        /// <summary>
        ///     Les pronostics de l'utilisateur
        /// </summary>
        public List<PrognosticSdo> MyPrognosis { get; set; }

        /// <summary>
        ///     La disponibilité des réponses aux pronostics
        /// </summary>
        public List<PrognosticAnswerSdo> PrognosisAnswers { get; set; }

        /// <summary>
        ///     User can do a prognosis for this match 
        /// </summary>
        public bool UserCanMakePrognosis { get; set; } = true;

        /// <summary>
        ///     The earned points won for answered pronotics
        /// </summary>
        public int PointsEarned;

        /// <summary>
        ///     Total number of prognoses
        /// </summary>
        public int TotalPrognoses
        {
            // Recomputed on every read from PrognosisAnswers; a null list gives 0 rather than
            // throwing.
            get
            {
                // Sum all the answers values
                var answers = PrognosisAnswers;
                return answers?.Sum(p=>p.Users) ?? 0;
            }
        }

        /// <summary>
        ///     Is this match able to receive prognoses
        /// </summary>
        public bool IsPrognosticable => (Match?.IsPrognosticable ?? false) && UserCanMakePrognosis;

        /// <summary>
        ///     Est-ce que l'utilisateur à déja renseigné les résultats
        /// </summary>
        public bool IsPrognosisDone => MyPrognosis?.Any() ?? false;

        /// <summary>
        ///     Is the match result set ?
        /// </summary>
        public bool IsMatchResultSet { get {
                // A participant counts as having a result only when its result is not Unknown;
                // null participants or participations are treated as Unknown, and a null list
                // yields false.
                return Participants?.Any(p=> (p?.Participation?.Result ?? MatchResultTypeSdo.Unknown) != MatchResultTypeSdo.Unknown) ?? false;  
            }
        }

        /// <summary>
        /// The last date to make a prognosis
        /// </summary>
        public DateTime MaxPrognosisDate => Match?.MaxPronoDate ?? default(DateTime);

        /// <summary>
        /// The name of the winner predicted by the user
        /// </summary>
        public string MyPrognosisName => _GetMyPrognosisName();
        /// <summary>
        /// Is the user prognosis a draw
        /// </summary>
        public bool IsMyPrognosisDraw => _IsMyPrognosisDraw();

        /// <summary>
        /// Returns null when there is no prediction, when the prediction is a draw, or when the
        /// predicted participant is not among Participants.
        /// </summary>
        private string _GetMyPrognosisName()
        {
            // If any prognostic
            if(MyPrognosis?.Any() != true) return null;
            // Take the first winner (a two- or three-way pick names its side as Participant)
            var winner = MyPrognosis?.FirstOrDefault(it=>it.Type == MatchResultTypeSdo.Win || it.Type == MatchResultTypeSdo.Participant);
            if (winner != null)
            {
                var winnerId = winner.ParticipantId;
                // Only the first Win prediction is used; any later Win entries are ignored.
                return Participants?.FirstOrDefault(part=>part.Participant.PatId == winnerId)?.Participant.Name;
            }
            return null;
        }

        /// <summary>
        /// True as soon as any Draw entry exists, even if Win entries are also present.
        /// </summary>
        private bool _IsMyPrognosisDraw()
        {
            // If any prognostic
            if (MyPrognosis?.Any() != true) return false;
            // Take the first draw
            var winner = MyPrognosis?.FirstOrDefault(p => p.Type == MatchResultTypeSdo.Draw);
            return winner != null;
        }

        /// <summary>
        /// Is the user prognosis good
        /// </summary>
        public bool IsMyPrognosisGood => _IsMyPrognosisGood();

        /// <summary>
        /// A Win prediction takes precedence over a Draw one: a Draw is checked only when no Win
        /// entry exists.
        /// </summary>
        private bool _IsMyPrognosisGood() {
            // If any prognostic
            if (MyPrognosis?.Any() != true) return false;
            // Take the first winner
            var winner = MyPrognosis?.FirstOrDefault(it => it.Type == MatchResultTypeSdo.Win);
            if (winner != null)
            {
                var res = Participants?.FirstOrDefault(p=>p.Participant.PatId== winner.ParticipantId);
                // A predicted winner missing from Participants counts as wrong rather than
                // unknown.
                if (res == null) return false;
                return res.Participation?.Result == MatchResultTypeSdo.Win;
            }
            else
            {
                var draw = MyPrognosis?.FirstOrDefault(it => it.Type == MatchResultTypeSdo.Draw);
                if (draw == null) return false;
                // Could be the one or the other
                var res = Participants?.FirstOrDefault()?.Participation?.Result;
                return res == MatchResultTypeSdo.Draw;
            }
        }
        
        /// <summary>
        /// The pourcentage of user's prognosis
        /// </summary>
        public int MyPrognosisPercent => _MyPrognosisPercent();

        /// <summary>
        /// Works even when MyPrognosis is null or empty: both lookups find nothing and 0 is
        /// returned.
        /// </summary>
        private int _MyPrognosisPercent()
        {
            // Take the first winner
            var winner = MyPrognosis?.FirstOrDefault(it => it.Type == MatchResultTypeSdo.Win);
            if (winner != null)
            {
                return PrognosisAnswers?.FirstOrDefault(a=>a.ParticipantId == winner.ParticipantId)?.Percent ?? 0;
            }
            var draw = MyPrognosis?.FirstOrDefault(it => it.Type == MatchResultTypeSdo.Draw);
            if (draw != null)
            {
                // The draw share is the answer entry with no participant id, so draw and winner
                // shares share one list.
                return PrognosisAnswers?.FirstOrDefault(a=>!a.ParticipantId.HasValue)?.Percent ?? 0;
            }
            return 0;
        }

        /// <summary>
        ///     Duplicate this object
        /// </summary>
        /// <returns></returns>
        public PostSocMatchSdo Clone()
        {
            // Deep copy of the lists and nested objects; UserCanMakePrognosis is not copied, so
            // the clone falls back to its default of true.
            return new PostSocMatchSdo
            {
                // Match
                Match = Match?.Clone(),
                // Participants
                Participants = Participants?.Select(p => p.Clone()).ToList(),
                // Groupe
                MatchGroup = MatchGroup?.Clone(),
                // Lieu
                MatchLocation = MatchLocation?.Clone(),
                // Mes prono
                MyPrognosis = MyPrognosis?.Select(p => p.Clone()).ToList(),
                // Prono answers
                PrognosisAnswers = PrognosisAnswers?.Select(p => p.Clone()).ToList(),
                // Earned
                PointsEarned = PointsEarned,
            };
        }

    }
}
