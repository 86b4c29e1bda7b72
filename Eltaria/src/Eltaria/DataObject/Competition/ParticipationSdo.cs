/*
 * Holds a competitor's optional score and result in one match, with a copy method.
 */
using Newtonsoft.Json.Converters;
using Eltaria.DataObject.Prognostic;

namespace Eltaria.DataObject.Competition
{
    public class ParticipationSdo
    {
        public int? Score { get; set; }
        public MatchResultTypeSdo Result { get; set; }

        public ParticipationSdo Clone()
        {
            // Both fields are value types, so the copy is fully independent.
            return new ParticipationSdo()
            {
                Score = Score,
                Result = Result,
            };
        }
    }
}
