/*
 * Models a LinkedIn poll and its answers, with a deep copy and value equality for both classes.
 * Answers compare by text. Poll equality ignores answer order but needs equal counts, and a null
 * Answers list equals only another null list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Social.LinkedIn
{
    public class LinkedInPollInfosSdo : ICloneable
    {
        public string Question { get; set; }
        public int DurationInDays { get; set; }
        public List<LinkedInPollAnswerSdo> Answers { get; set; }


        public bool CanWeStillVote(DateTime pollBegin)
        {
            // pollBegin is compared to UtcNow, so it must be UTC. With 3 days, voting stays open
            // until 72 hours after the start, exclusive.
            return DateTime.UtcNow < pollBegin.AddDays(DurationInDays);
        }

        public string GetAnswersTextBloc(string separator)
        {
            if (Answers == null)
                return string.Empty;
            // The lambda increments this captured counter once per answer as string.Join
            // enumerates, numbering from 1. For example, answers Yes and No with separator " / "
            // give "1. Yes / 2. No".
            var nb = 1;
            return string.Join(separator ?? "", Answers.Select(a => $"{nb++}. {a.Text}"));
        }

        public object Clone()
        {
            return new LinkedInPollInfosSdo()
            {
                Question = Question,
                DurationInDays = DurationInDays,
                Answers = Answers?.Select(a => (LinkedInPollAnswerSdo)a.Clone())?.ToList(),
            };
        }

        public override bool Equals(object obj)
        {
            if (obj is not LinkedInPollInfosSdo other)
                return false;
            return other.Question == Question && other.DurationInDays == DurationInDays
                    && ((other.Answers == null && Answers == null)
                        || (other.Answers != null && Answers != null && other.Answers.Count == Answers.Count && other.Answers.All(ita => Answers.Any(a => a.Equals(ita)))));
        }
    }

    public class LinkedInPollAnswerSdo : ICloneable
    {
        public string Text { get; set; }


        public object Clone()
        {
            return new LinkedInPollAnswerSdo()
            {
                Text = Text
            };
        }

        public override bool Equals(object obj)
        {
            if (obj is not LinkedInPollAnswerSdo other)
                return false;
            return other.Text == Text;
        }
    }
}
