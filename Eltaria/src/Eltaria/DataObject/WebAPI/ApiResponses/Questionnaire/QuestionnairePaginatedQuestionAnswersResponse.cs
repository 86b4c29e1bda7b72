/*
 * Controller response returning one page of users' open answers to a questionnaire, together with
 * paging information for that page.
 */
using System.Collections.Generic;

using Eltaria.DataObject.Common;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Questionnaire;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Questionnaire
{
    public class QuestionnairePaginatedQuestionAnswersResponse : ControllerResponsePcl
    {
        public List<QuestionnaireUserOpenAnswerSdo> PaginatedList { get; set; }
        public PagingItemSdo PagingInfos { get; set; }
    }
}
