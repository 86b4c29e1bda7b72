/*
 * Asks for one page of the participant list with filters and sort keys. Without caller values it
 * requests page 1 of 5 items, and both lists start empty rather than null.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Questionnaire
{
    public class QuestionnaireParticipantListRequest
    {
        public QuestionnaireParticipantListRequest()
        {

        }

        public int Page { set; get; } = 1;
        public int Count { set; get; } = 5;
        public List<QuestionnaireParticipantListFilterSdo> FilteringList { set; get; } = new List<QuestionnaireParticipantListFilterSdo>();
        public List<QuestionnaireParticipantListSortingSdo> SortingList { set; get; } = new List<QuestionnaireParticipantListSortingSdo>();
    }
}
