/*
 * Returns one page of participants. It extends the shared controller response with paging info, a
 * total item count and the page rows, and the row list starts empty rather than null.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Common;
using System.Collections.Generic;

namespace Eltaria.DataObject.Questionnaire
{
    public class QuestionnaireParticipantListResponse : ControllerResponsePcl
    {
        public PagingItemSdo PagingInfos { get; set; }
        public int NbTotalItems { get; set; }
        public List<QuestionnaireParticipantListItemSdo> PaginatedList { get; set; } = new List<QuestionnaireParticipantListItemSdo>();
    }
}
