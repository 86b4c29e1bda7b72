/*
 * Extends a match with its ordered participants, and builds a score line and localized names from
 * the first two entries, taking index 0 as home and index 1 as away.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Competition
{
    public class MatchSummaryInfosSdo : MatchSdo
    {
        public IEnumerable<ParticipantSummarySdo> OrderedParticipantList { get; set; }

        public string GetScore()
        {
            // Needs at least two participants: scores 2 and 1 give "2 - 1", and a null score
            // prints as empty, giving "2 - ".
            if (OrderedParticipantList.Count() < 2) { return string.Empty; }
            return string.Format("{0} - {1}", OrderedParticipantList.ElementAt(0).Score, OrderedParticipantList.ElementAt(1).Score);
        }
        private string GetFromNameDico(int index, string usrCulture)
        {
            string defaultCulture = "en";
            // Keeps only the language part, so "fr-FR" becomes "fr", to try when the full culture
            // has no entry.
            string usrcultureSubstring = string.IsNullOrWhiteSpace(usrCulture) ? string.Empty : usrCulture.Substring(0, 2);

            // Lookup order is the exact culture, then its two-letter prefix, then "en"; for
            // "fr-FR" with only "fr" and "en" present, "fr" wins. The null check comes first
            // because Dictionary.ContainsKey throws on a null key.
            if (usrCulture == null || !OrderedParticipantList.ElementAt(index).NameDictionary.ContainsKey(usrCulture))
            {
                // Each NameDictionary access parses the JSON again, so one lookup here parses it
                // up to three times.
                return !OrderedParticipantList.ElementAt(index).NameDictionary.ContainsKey(usrcultureSubstring) ? OrderedParticipantList.ElementAt(index).NameDictionary[defaultCulture] : OrderedParticipantList.ElementAt(index).NameDictionary[usrcultureSubstring];
            }
            return OrderedParticipantList.ElementAt(index).NameDictionary[usrCulture];
        }
        public string GetDisplayName(string culture)
        {
            // With fewer than two participants a fixed placeholder is returned instead of names.
            if (OrderedParticipantList.Count() < 2) { return "Unknow match"; }
            var home = GetHomeName(culture);
            var away = GetAwayName(culture);
            return home + " - " + away;
        }

        public string GetHomeName(string culture)
        {
            return GetFromNameDico(0, culture);
        }

        public string GetAwayName(string culture)
        {
            return GetFromNameDico(1, culture);
        }

        public Guid? CompetitionId { get; set; }
        public Guid? CompetitionChannelId { get; set; }
        public CompetitionTypeSdo? CompetitionType { get; set; }
    }
}
