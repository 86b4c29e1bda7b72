/*
 * Asks for one page of free answers to a given answer, with optional filters and sort keys.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Questionnaire.Poll
{
    public class FreeAnswersListPagingRequestSdo
    {
        /// <summary>
        /// The page size defaults to five items.
        /// </summary>
        public int Count { get; set; } = 5;
        /// <summary>
        /// Without a value, the first page is requested.
        /// </summary>
        public int Page { get; set; } = 1;
        /// <summary>
        /// Both lists have no initializer, so they stay null unless a caller sets them.
        /// </summary>
        public List<FreeAnswersListFilterSdo> FilteringList { get; set; }
        public List<FreeAnswersListSortingSdo> SortingList { get; set; }
        public Guid PotId { get; set; }
        public Guid AnswerId { get; set; }
    }
}
