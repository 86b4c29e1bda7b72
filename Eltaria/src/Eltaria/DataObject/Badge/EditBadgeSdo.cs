/*
 * Pairs a badge with the criteria edited alongside it; the constructor stores both references as
 * given, without copying or checking them.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Badge
{
    public class EditBadgeSdo
    {
        public EditBadgeSdo(
            BadgeSdo badge,
            IEnumerable<BadgeCriteriaSdo> badgeCriteriaList)
        {
            Badge = badge;
            BadgeCriteriaList = badgeCriteriaList;
        }

        public BadgeSdo Badge { get; set; }
        public IEnumerable<BadgeCriteriaSdo> BadgeCriteriaList { get; set; }
    }
}
