/*
 * Controller response holding a list of questionnaire result answers, null until a caller assigns
 * it.
 */
using System.Collections.Generic;

using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Questionnaire;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Questionnaire
{
    public class QuestionnaireAggregateQuestionAnswersResponse : ControllerResponsePcl
    {
        public List<QuestionnaireResultAnswerSdo> Answers { get; set; }
    }
}
