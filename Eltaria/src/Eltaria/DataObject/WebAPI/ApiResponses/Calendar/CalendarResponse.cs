using Eltaria.Calendar.CalendarItemSdo;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Calendar
{
    /// <summary>
    /// Calendar days of a month, week or day, each with its scheduled items.
    /// </summary>
    public class CalendarResponse : ControllerResponsePcl
    {
        public IEnumerable<CalendarItemSdo> CalendarItems { get; set; }
    }
}
