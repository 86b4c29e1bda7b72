/*
 * Controller response for a page of free answer items plus its paging information; the empty
 * constructor leaves both properties null.
 */
using System.Collections.Generic;

using Eltaria.DataObject.Common;
using Eltaria.DataObject.Questionnaire.Poll;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Questionnaire
{
    public class FreeAnswersListResponsePcl : ControllerResponsePcl
    {
        public FreeAnswersListResponsePcl()
        {
        }

        public PagingItemSdo PagingInfos { get; set; }
        public IList<FreeAnswersItemSdo> PaginatedList { get; set; }
    }
}
