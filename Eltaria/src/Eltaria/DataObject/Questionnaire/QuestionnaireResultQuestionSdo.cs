/*
 * The full question result: the light fields plus a list of users' answers.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Questionnaire
{
    public class QuestionnaireResultQuestionSdo : QuestionnaireResultLightQuestionSdo
    {
        public List<QuestionnaireUserAnswerSdo> Answers { get; set; }
    }

}
