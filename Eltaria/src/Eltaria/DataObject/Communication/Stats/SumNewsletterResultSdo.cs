/*
 * Aggregates newsletter results: targeted deliveries, subscriber count, unique clicks and opens,
 * send and delivered totals, and opens and clicks split between mobile and web.
 */
namespace Eltaria.DataObject.Communication.Stats
{
    public class SumNewsletterResultSdo
    {
	    #region Properties
        public int NbDeliveryTargeted { get; set; }
        public int NbNlSubscribers { get; set; }
        public int UniqueClick { get; set; }
        public int UniqueOpen { get; set; }
        public int SumSend { get; set; }
        public int SumDelivered { get; set; }
        public int SumMobileClick { get; set; }
        public int SumWebClick { get; set; }
        public int SumMobileOpen { get; set; }
        public int SumWebOpen { get; set; }
	    #endregion
    }
}
