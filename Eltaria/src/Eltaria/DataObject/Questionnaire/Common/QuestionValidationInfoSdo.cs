/*
 * Plain data holder for the rules used to check one question's answers: mandatory flag, add-option
 * permission, answer type and limits, the added answer, chosen answers and the good answer.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Post.Poll;
using Eltaria.DataObject.Post.Questionnaire;

namespace Eltaria.DataObject.Questionnaire.Common
{
    public class QuestionValidationInfoSdo
    {
        public Guid QuestionId { get; set; }
        public bool IsMandatory { get; set; }
        public bool CanAddOptions { get; set; }
        public PollAnswerTypeSdo AnswerType { get; set; }
        public int NbAuthorizedAnswers { get; set; }
        public int NbAuthorizedAnswersSecondary { get; set; }
        /// <summary>
        /// Nullable, unlike GoodAnswerId, so it can be left unset.
        /// </summary>
        public Guid? AddAnswerId { get; set; }
        public List<Guid> AnswerIdList { get; set; }
        public Guid GoodAnswerId { get; set; }
    }
}
