namespace Eltaria.DataObject.Gift
{
    /// <summary>
    /// A redemption order.
    /// </summary>
    public class GiftRedemptionSdo
    {
    }
}
