/*
 * Summarizes one participant of a match: score, result, home or away position, and names per
 * culture stored as a JSON string.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Prognostic;
using System.Collections.Generic;

namespace Eltaria.DataObject.Competition
{
    public class ParticipantSummarySdo
    {
        public System.Guid PatId { get; set; }
        public string TranslatedNames { get; set; }
        public int? Score { get; set; }

        public MatchResultTypeSdo Result { get; set; }
        public string Order { get; set; }

        public bool IsHome()
        {
            // Only the exact string "1" means home and "2" means away; any other Order is neither.
            return Order == "1";
        }
         public bool IsAway()
        {
            return Order == "2";
        }
        public Dictionary<string,string> NameDictionary
        {
            get
            {
                // Returns null for a null or empty string; otherwise parses a new dictionary on
                // every read, for example {"en":"Lions","fr":"Les Lions"}.
                if (string.IsNullOrEmpty(TranslatedNames))
                {
                    return null;
                }
                return JsonConvert.DeserializeObject<Dictionary<string,string>>(TranslatedNames);
            }
        }
    }
}
