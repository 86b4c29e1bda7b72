/*
 * One question's response, with its type and the selected answers; the answer list starts empty,
 * not null.
 */
using Eltaria.DataObject.Post.Questionnaire;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Questionnaire.Quizz
{
    public class QuizzResponseSdo
    {
        /// <summary>
        /// When unset, this holds a new random Guid rather than Guid.Empty.
        /// </summary>
        public Guid QuestionId { get; set; } = Guid.NewGuid();
        public QuestionTypeSdo QuestionType { get; set; }
        public List<QuizzResponseAnswerSdo> AnswerIdList { get; set; } = new List<QuizzResponseAnswerSdo>();
    }
}
