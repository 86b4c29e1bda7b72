/*
 * Gives each cell of a media grid its span width, chosen from a fixed table keyed by the cell's
 * position and MediaTotalCount. For example, with 4 items positions 0, 1, 2 and 3 get 2, 4, 2 and
 * 2. Every table value lies between 1 and 4.
 */
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share
{
    public class ShowMoreImageViewSpanSizeLookup : GridLayoutManager.SpanSizeLookup
    {
        /// <summary>
        /// Must hold the current number of media items before the grid asks for span sizes; counts
        /// absent from the table, such as 0 or anything above 10, make every position return 4.
        /// </summary>
        public int MediaTotalCount { get; set; }

        IDictionary<(int Position, int MediaCount), int> _spanSizes = new Dictionary<(int Position, int MediaCount), int>()
        {
            { (0, 1), 4 },
            { (0, 2), 4 },
            { (0, 3), 4 },
            { (0, 4), 2 },
            { (0, 5), 2 },
            { (0, 6), 2 },
            { (0, 7), 2 },
            { (0, 8), 2 },
            { (0, 9), 2 },
            { (0, 10), 2 },
            { (1, 2), 4 },
            { (1, 3), 4 },
            { (1, 4), 4 },
            { (1, 5), 2 },
            { (1, 6), 2 },
            { (1, 7), 1 },
            { (1, 8), 1 },
            { (1, 9), 1 },
            { (1, 10), 1 },
            { (2, 3), 2 },
            { (2, 4), 2 },
            { (2, 5), 1 },
            { (2, 6), 1 },
            { (2, 7), 1 },
            { (2, 8), 1 },
            { (2, 9), 1 },
            { (2, 10), 1 },
            { (3, 4), 2 },
            { (3, 5), 2 },
            { (3, 6), 1 },
            { (3, 7), 1 },
            { (3, 8), 1 },
            { (3, 9), 1 },
            { (3, 10), 1 },
            { (4, 5), 2 },
            { (4, 6), 2 },
            { (4, 7), 1 },
            { (4, 8), 1 },
            { (4, 9), 1 },
            { (4, 10), 1 },
            { (5, 6), 2 },
            { (5, 7), 2 },
            { (5, 8), 2 },
            { (5, 9), 2 },
            { (5, 10), 1 },
            { (6, 7), 2 },
            { (6, 8), 2 },
            { (6, 9), 1 },
            { (6, 10), 1 },
            { (7, 8), 2 },
            { (7, 9), 1 },
            { (7, 10), 1 },
            { (8, 9), 2 },
            { (8, 10), 1 },
            { (9, 10), 2 },
        };

        public override int GetSpanSize(int position)
        {
            // A missing pair falls back to 4. With 7 items, positions 0 to 6 get 2, 1, 1, 1, 1, 2,
            // 2; a pair such as (2, 2) is not in the table and also returns 4.
            if (this._spanSizes.TryGetValue((position, MediaTotalCount), out var spanSize))
            {
                return spanSize;
            }

            return 4;
        }

    }

}
