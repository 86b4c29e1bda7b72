/*
 * Edit model of one question: positions, answer rules, content and answers, an optional link,
 * answer limits, question type and option and mandatory flags.
 */
using System;
using Eltaria.DataObject.Post.Questionnaire;
using Eltaria.DataObject.Post.Poll;
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.Edit.Questionary
{
    public class PostQuestionEditSdo
    {
        /// <summary>
        /// Each new instance gets a fresh random id; a deserialiser that sets Id replaces it.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();
        public int SlidePosition { get; set; }
        public int Position { get; set; }
        public int NbUserAnswers { get; set; }
        /// <summary>
        /// Defaults to NoRestriction; ContentList and AnswerList default to empty lists.
        /// </summary>
        public PollAnswerTypeSdo AnswerType { get; set; } = PollAnswerTypeSdo.NoRestriction;
        public IEnumerable<PostQuestionContentSdo> ContentList { get; set; } = new List<PostQuestionContentSdo>();
        public IEnumerable<PostAnswerSdo> AnswerList { get; set; } = new List<PostAnswerSdo>();
        public string Link { get; set; }
        public PostLinkTypeSdo LinkType { get; set; }
        public Guid? LinkId { get; set; }
        public int NbAuthorizedAnswers { get; set; }
        public int NbAuthorizedAnswersSecondary { get; set; }
        public QuestionTypeSdo QuestionType { get; set; }
        public bool CanAddOptions { get; set; }
        public bool IsMandatory { get; set; }
    }
}
