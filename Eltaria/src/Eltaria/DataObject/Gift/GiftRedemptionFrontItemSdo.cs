namespace Eltaria.DataObject.Gift
{
    /// <summary>
    /// A redemption as listed to the user.
    /// </summary>
    public class GiftRedemptionFrontItemSdo
    {
    }
}
