namespace Eltaria.DataObject.Gift
{
    /// <summary>
    /// Users having redemptions, page by page.
    /// </summary>
    public class UserHavingRedemptionListSdo
    {
    }
}
