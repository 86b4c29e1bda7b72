/*
 * A page of reward point entries, with a total carried separately from the page.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Rewards
{
    public class RewardUserPointsListSdo
    {
        public IEnumerable<RewardUserPointsSdo> RewardPointsListPaginated { get; set; }
        public int NbTotalRewardPointsGiven { get; set; }
    }
}
