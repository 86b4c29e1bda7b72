/*
 * Paged user-answer query defaulting to page 1 of 10, with a filter list left null when not sent.
 */
using Eltaria.DataObject.Questionnaire.Poll;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Questionnaire
{
    public class QuestionResultUserAnswersRequest
    {
        public int Page { get; set; } = 1;
        public int Count { get; set; } = 10;

        public List<FreeAnswersListFilterSdo> FilteringList { get; set; }
    }
}
