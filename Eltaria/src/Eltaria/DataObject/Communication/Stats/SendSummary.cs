/*
 * Holds aggregate counts of sends and of deliveries.
 */
namespace Eltaria.DataObject.Communication.Stats
{
    public class SendSummary
    {
	    #region Properties
	    public int NbSend { get; set; }
	    public int NbDelivery { get; set; }
        #endregion
    }
}
