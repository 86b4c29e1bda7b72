/*
 * Plain data holder for one question as shown to a reader: position on its slide, text, link,
 * answer limits, answer list, type and flags.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Poll;
using Eltaria.DataObject.Post.Questionnaire;

namespace Eltaria.DataObject.Questionnaire.Common
{
    public class QuestionInfoSdo
    {
        /// <summary>
        /// Each new instance gets a fresh Guid unless the value is overwritten, as
        /// QuestionCachedInfoSdo.GetSdo does.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();
        public int SlidePosition { get; set; }
        public int Position { get; set; }
        public string Text { get; set; }
        public int NbUserAnswers { get; set; }
        public string Link { get; set; }
        public PostLinkTypeSdo LinkType { get; set; }
        public Guid? LinkId { get; set; }
        public int NbAuthorizedAnswers { get; set; }
        public int NbAuthorizedAnswersSecondary { get; set; }
        /// <summary>
        /// Defaults to NoRestriction when no answer type is set.
        /// </summary>
        public PollAnswerTypeSdo AnswerType { get; set; } = PollAnswerTypeSdo.NoRestriction;
        /// <summary>
        /// Typed as IEnumerable; QuestionCachedInfoSdo.GetSdo assigns a materialized List, or
        /// leaves it null.
        /// </summary>
        public IEnumerable<AnswerInfoSdo> AnswerList { get; set; }
        public QuestionTypeSdo QuestionType { get; set; }
        public bool CanAddOptions { get; set; }
        public string PictureUrl { get; set; }
        public bool IsMandatory { get; set; }
    }
}
