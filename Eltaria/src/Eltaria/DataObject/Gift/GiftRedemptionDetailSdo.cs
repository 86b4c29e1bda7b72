namespace Eltaria.DataObject.Gift
{
    /// <summary>
    /// A redemption order in detail.
    /// </summary>
    public class GiftRedemptionDetailSdo
    {
    }
}
