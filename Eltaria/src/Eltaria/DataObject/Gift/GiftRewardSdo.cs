namespace Eltaria.DataObject.Gift
{
    /// <summary>
    /// A gift reward.
    /// </summary>
    public class GiftRewardSdo
    {
    }
}
