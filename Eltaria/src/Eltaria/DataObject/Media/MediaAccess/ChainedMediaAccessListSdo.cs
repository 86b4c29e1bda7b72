/*
 * Holds the first few chained media items in display order, plus counts for the items left out.
 * The constructor sorts the input by Order, keeps at most maxPostsIntoList items, and fills
 * MoreNumber only when some items are cut. The parameterless constructor leaves an empty list and
 * zero counts.
 */
namespace Eltaria.DataObject.Media.MediaAccess
{
    using System.Collections.Generic;
    using System.Linq;

    public class ChainedMediaAccessListSdo
    {
        #region Constructors

        public ChainedMediaAccessListSdo()
        {
        }

        public ChainedMediaAccessListSdo(List<ChainedMediaModelSdo> chainedMediaList, int maxPostsIntoList = 5)
        {
            TotalMedia = chainedMediaList.Count;
            if (TotalMedia <= maxPostsIntoList)
            {
                OrderedList = chainedMediaList.OrderBy((item) => item.Order).ToList();
            }
            else
            {
                OrderedList = chainedMediaList.OrderBy((item) => item.Order).Take(maxPostsIntoList).ToList();
                // Example: with 8 items and a maximum of 5, OrderedList holds 5 items and
                // MoreNumber is 8 - (5 - 1) = 4. When nothing is cut, MoreNumber stays 0.
                MoreNumber = TotalMedia - (maxPostsIntoList - 1);
            }
        }

        #endregion Constructors

        #region Properties

        public List<ChainedMediaModelSdo> OrderedList { get; set; } = new List<ChainedMediaModelSdo>();

        public int TotalMedia { get; set; }

        public int MoreNumber { get; set; }

        #endregion Properties
    }
}
