using System;

namespace Eltaria.DataObject.Common
{
    public class PagingItemSdo
    {
        /// <summary>
        /// A flag to test of paging thinks is necessary to be showned
        /// </summary>
        public bool HasPaging { get; set; }
        
        /// <summary>
        /// The previous page number
        /// </summary>
        public int PreviousPage { get; set; }

        /// <summary>
        /// The next page number
        /// </summary>
        public int NextPage { get; set; }

        /// <summary>
        /// The start index of the item
        /// </summary>
        public int StartIndex { get; set; }

        /// <summary>
        /// The end index of the item
        /// </summary>
        public int EndIndex { get; set; }

        /// <summary>
        /// The total number of items
        /// </summary>
        public int Total { get; set; }
        
        /// <summary>
        /// Expects page &gt;= 1 and nbResultsByPage &gt; 0. Example: page 2, 10 per page, 25 total,
        /// 10 returned gives 3 pages, PreviousPage 1, NextPage 3, StartIndex 11, EndIndex 20.
        /// </summary>
        public PagingItemSdo(int page, int nbResultsByPage, int nbTotElements, int nbReturnedElements)
        {
            Total = nbTotElements;
            // The division is done in double so the last partial page counts. Example: 25 / 10 =
            // 2.5, which rounds up to 3 pages.
            var nbPages = (int)Math.Ceiling((double) nbTotElements / nbResultsByPage);
            HasPaging = nbPages > 1;
            // On page 1 this is 0, the same value NextPage uses for "no next page".
            PreviousPage = page - 1;
            // NextPage is 0 on the last page. Example: page 3 of 3 gives 0, because 3 >= 4 is
            // false.
            NextPage = nbPages >= page + 1 ? page + 1 : 0;
            StartIndex = (page - 1) * nbResultsByPage + 1;
            // EndIndex uses the count actually returned, so a short last page ends early. Example:
            // page 3, 10 per page, 5 returned gives items 21 to 25.
            EndIndex = ((page - 1) * nbResultsByPage) + nbReturnedElements;
        }

        /// <summary>
        /// Builds a single page that holds every element; the page size equals the total.
        /// </summary>
        public static PagingItemSdo FullListOnePage(int nbTotElements)
        {
            // HasPaging is forced to false after the constructor has set it.
            return new PagingItemSdo(1, nbTotElements, nbTotElements, nbTotElements)
            {
                HasPaging = false
            };
        }
    }
}
