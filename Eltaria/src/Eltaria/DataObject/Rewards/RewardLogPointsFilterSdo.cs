/*
 * Filter on the reward points log: a field and its value encoded as JSON.
 */
namespace Eltaria.DataObject.Rewards
{
    public class RewardLogPointsFilterSdo
    {
        public RewardLogPointsFilterSdo()
        {

        }

        public RewardLogPointsFieldSdo Field { get; set; }
        public string JsonValue { get; set; }
    }
}
