/*
 * Holds one day's email open and click counts, both total and unique, as one entry of a daily
 * series.
 */
using System;

namespace Eltaria.DataObject.Communication.Stats
{
    public class ActivityPerDaySdo
    {
	    #region Properties
	    public DateTime DailyDate { get; set; }
	    public int NbOpen { get; set; }
	    public int NbOpenUnique { get; set; }
	    public int NbClick { get; set; }
	    public int NbClickUnique { get; set; }
	    #endregion
    }
}
