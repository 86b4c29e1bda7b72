/*
 * Reward provider names; Bonusly is 0 and Panopli 1.
 */
namespace Eltaria.DataObject.Rewards
{
    public enum ProviderRewardNameSdo
    {
        Bonusly,
        Panopli
    }
}
