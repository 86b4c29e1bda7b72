/*
 * Holds the number of sends recorded for one day.
 */
using System;

namespace Eltaria.DataObject.Communication.Stats
{
    public class SendPerDaySdo
    {
	    #region Properties
	    public DateTime DailyDate { get; set; }
	    public int NbSend { get; set; }
	    #endregion
    }
}
