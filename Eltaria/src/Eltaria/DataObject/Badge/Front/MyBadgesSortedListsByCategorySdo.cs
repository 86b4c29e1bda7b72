/*
 * Groups badges into owned, not owned and rank lists, each keyed by a string category.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Badge.Front
{
    public class MyBadgesSortedListsByCategorySdo
    {
        public IDictionary<string, IEnumerable<MyBadgeSdo>> OwnedBadgeList { get; set; }
        public IDictionary<string, IEnumerable<MyBadgeSdo>> NotOwnedBadgeList { get; set; }
        public IDictionary<string, IEnumerable<MyBadgeSdo>> RankBadgeList { get; set; }

        /// <summary>
        /// Every dictionary starts empty, so callers can add categories straight away without
        /// checking for null.
        /// </summary>
        public MyBadgesSortedListsByCategorySdo()
        {
            OwnedBadgeList = new Dictionary<string, IEnumerable<MyBadgeSdo>>();
            NotOwnedBadgeList = new Dictionary<string, IEnumerable<MyBadgeSdo>>();
            RankBadgeList = new Dictionary<string, IEnumerable<MyBadgeSdo>>();
        }
    }
}
