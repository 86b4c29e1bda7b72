namespace Eltaria.DataObject.Stats.PaidMedia
{
    /// <summary>
    /// A currency paid media prices are given in.
    /// </summary>
    public class PaidMediaCurrencySdo
    {
        public string Code { get; set; }
    }
}
