/*
 * Carries one titled list of badges with flags saying whether badges are set, won or loaded.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Badge.Front
{
    public class BadgeFrontListSdo
    {
        /// <summary>
        /// Leaves the list null and every flag false.
        /// </summary>
        public BadgeFrontListSdo()
        {

        }
        /// <summary>
        /// Starts with an empty list, flagged as having no badges set, none won and no data
        /// available.
        /// </summary>
        public BadgeFrontListSdo(string title)
        {
            ListTitle = title;
            BadgeListByCategory = new List<MyBadgeSdo>();
            NoBadgeSet = true;
            NoUserBadgeWin = true;
            DataAvailable = false;
        }
        public string ListTitle { get; set; }

        public IList<MyBadgeSdo> BadgeListByCategory { get; set; }

        public bool DataAvailable { get; set; }
        public bool NoBadgeSet { get; set; }
        public bool NoUserBadgeWin { get; set; }
    }
}
