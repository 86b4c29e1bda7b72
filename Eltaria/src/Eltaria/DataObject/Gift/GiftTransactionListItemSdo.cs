namespace Eltaria.DataObject.Gift
{
    /// <summary>
    /// One gift transaction as listed to the admin.
    /// </summary>
    public class GiftTransactionListItemSdo
    {
    }
}
