/*
 * Returns one page of user point records together with the NbTotalBonuslyPointsGiven total.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Bonusly
{
    public class BonuslyUserPointsListSdo
    {
        public IEnumerable<BonuslyUserPointsSdo> BonuslyPointsListPaginated { get; set; }
        public int NbTotalBonuslyPointsGiven { get; set; }
    }
}
