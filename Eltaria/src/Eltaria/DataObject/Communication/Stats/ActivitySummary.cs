/*
 * Holds aggregate unique open and unique click counts.
 */
namespace Eltaria.DataObject.Communication.Stats
{
    public class ActivitySummary
    {
	    #region Properties
	    public int NbOpenUnique { get; set; }
	    public int NbClickUnique { get; set; }
	    #endregion
    }
}
