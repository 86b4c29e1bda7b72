/*
 * A user's quiz submission for one post: the responses per question, the responder and whether the
 * quiz is finished.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Questionnaire.Quizz
{
    public class QuizzResponseInfoSdo
    {
        public Guid PostId { get; set; }
        public List<QuizzResponseSdo> QuestionResponseList { get; set; }
        public bool IsFinished { get; set; }
        public Guid ResponderUserId { get; set; }
    }

}
