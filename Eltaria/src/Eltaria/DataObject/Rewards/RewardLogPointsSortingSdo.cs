/*
 * Sort key on the reward points log: the field, its direction, and a priority among several keys.
 */
namespace Eltaria.DataObject.Rewards
{
    public class RewardLogPointsSortingSdo
    {
        public RewardLogPointsSortingSdo()
        {

        }

        public RewardLogPointsFieldSdo Field { get; set; }
        public bool IsDescending { get; set; }
        public int Priority { get; set; }
    }
}
