namespace Eltaria.DataObject.Gift
{
    /// <summary>
    /// Figures of the gift promotion.
    /// </summary>
    public class GiftPromotionStatSdo
    {
    }
}
