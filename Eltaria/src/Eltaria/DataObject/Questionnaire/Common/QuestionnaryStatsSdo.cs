/*
 * Plain data holders for questionnaire statistics: a post id with one entry per question holding
 * its type, a count per answer id and an AnswerBestof string.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Post.Questionnaire;

namespace Eltaria.DataObject.Questionnaire.Common
{
    public class QuestionnaryStatsSdo
    {
        public Guid PostId { get; set; }

        public List<QuestionStatSdo> QuestionResponseList { get; set; }
    }

    public class QuestionStatSdo
    {
        /// <summary>
        /// Defaults to a fresh Guid per instance unless assigned.
        /// </summary>
        public Guid QuestionId { get; set; } = Guid.NewGuid();
        public QuestionTypeSdo QuestionType { get; set; }
        /// <summary>
        /// Maps an answer id to an int count; left null unless a caller assigns it.
        /// </summary>
        public Dictionary<Guid, int> AnswerRepartition { get; set; }
        public string AnswerBestof { get; set; }
    }
}
