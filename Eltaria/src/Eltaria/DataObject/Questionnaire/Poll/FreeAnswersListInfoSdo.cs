/*
 * One page of free answers, plus the total item count used for paging.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Questionnaire.Poll
{
    public class FreeAnswersListInfoSdo
    {
        public IList<FreeAnswersItemSdo> ListPaginated { get; set; }
        public int NbTotalItems { get; set; }
    }
}
