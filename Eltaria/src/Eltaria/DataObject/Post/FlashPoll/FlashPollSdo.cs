/*
 * Flash poll holding one question and its answers. Get fills their display text for a culture, and
 * Clone makes a copy.
 */
using Eltaria.DataObject.Competition;
using Eltaria.DataObject.Post.Quizz;
using Eltaria.DataObject.WebAPI.ApiResponses;
using System;
using System.Linq;

namespace Eltaria.DataObject.Post.FlashPoll
{
    public class FlashPollSdo
    {
        public Guid PollId { get; set; }
        public Guid CompanyId { get; set; }


        public PostQuizzQuestionSdo Question { get; set; }
        public bool IsFinished { get; set; }
        public CompetitionTypeSdo? CompetitionType { get; set; }
        public string PictureUrl { get; set; }

        /// <summary>
        /// Works in place on Question and returns this, so the call can be chained. For each
        /// question and answer, it takes the content whose Culture matches. If none matches, it
        /// takes the first content. If the list is empty, the text becomes "". For example, asking
        /// for "fr" when only "en" and "de" exist gives the "en" text. Only the question keeps
        /// MediaId and MediaShort. Question, its ContentList and its AnswerList must be set before
        /// the call.
        /// </summary>
        public FlashPollSdo Get(string culture = "en")
        {
            var questionTxt = Question.ContentList.FirstOrDefault(c => c.Culture == culture) ?? Question.ContentList.FirstOrDefault();
            Question.Text = questionTxt?.Text ?? "";
            Question.MediaId = questionTxt?.MediaId;
            Question.MediaShort = questionTxt?.MediaShort;


            foreach (var q in Question.AnswerList)
            {
                var answerTxt = q.ContentList.FirstOrDefault(c => c.Culture == culture) ?? q.ContentList.FirstOrDefault();
                q.Text = answerTxt?.Text ?? "";
            }
            return this;
        }
        
        /// <summary>
        /// Copies the scalar properties into a new instance. Question is copied through its own
        /// Clone, and stays null when Question is null.
        /// </summary>
        public FlashPollSdo Clone()
        {
            return new FlashPollSdo
            {
                PollId = PollId,
                CompanyId = CompanyId,
                IsFinished = IsFinished,
                CompetitionType = CompetitionType,
                PictureUrl = PictureUrl,
                Question = Question?.Clone()
            };
        }
    }
}
