/*
 * A user's free-text answer, together with the responder's id.
 */
using System;

namespace Eltaria.DataObject.Questionnaire
{
    public class QuestionnaireUserOpenAnswerSdo : QuestionnaireUserAnswerSdo
    {
        public string Text { get; set; }
        public Guid ResponderId { get; set; }
    }

}
