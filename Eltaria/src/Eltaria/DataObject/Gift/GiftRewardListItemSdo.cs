namespace Eltaria.DataObject.Gift
{
    /// <summary>
    /// A gift reward as listed.
    /// </summary>
    public class GiftRewardListItemSdo
    {
    }
}
