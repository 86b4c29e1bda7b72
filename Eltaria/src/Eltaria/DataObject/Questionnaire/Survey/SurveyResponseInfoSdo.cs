/*
 * A participant's survey submission: the post, the responder, an optional proposition state, the
 * mandatory proposition fields and the responses per question.
 */
using Eltaria.DataObject.Extensions;
using Eltaria.DataObject.Questionnaire.Poll;
using Eltaria.DataObject.SupportMyCause;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Questionnaire.Survey
{
    public class SurveyResponseInfoSdo
    {
        public Guid PostId { get; set; }
        public Guid ResponderId { get; set; }
        public SmcPropositionStateSdo? PropositionState { get; set; }
        public MandatoryResponseSdo MandatoryResponse { get; set; }
        public List<PollResponseSdo> QuestionResponseList { get; set; }
        /// <summary>
        /// Cleans user HTML in place. MandatoryResponse is cleaned when present. The response list
        /// is rebuilt from each non-null item's CleanUserHtml result, so null entries are dropped,
        /// and a null list stays null.
        /// </summary>
        public void CleanUserHtml()
        {
            MandatoryResponse?.CleanUserHtml();
            QuestionResponseList = QuestionResponseList?.Where(q => q != null)
                .Select(it => it.CleanUserHtml())?.ToList();
        }

    }
}
