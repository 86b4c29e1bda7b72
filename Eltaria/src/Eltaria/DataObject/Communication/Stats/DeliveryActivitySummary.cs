/*
 * Aggregates open and click counts for a delivery as totals, unique counts and mobile counts.
 */
namespace Eltaria.DataObject.Communication.Stats
{
    public class DeliveryActivitySummary
    {
	    #region Properties
	    public int NbOpen { get; set; }
	    public int NbClick { get; set; }
	    public int NbOpenUnique { get; set; }
	    public int NbClickUnique { get; set; }
	    public int NbOpenMobile { get; set; }
	    public int NbClickMobile { get; set; }
	    #endregion
    }
}
