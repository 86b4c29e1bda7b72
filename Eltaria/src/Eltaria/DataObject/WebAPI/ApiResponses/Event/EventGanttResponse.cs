/*
 * Controller response holding Gantt rows grouped by event type. Its only constructor needs the
 * base's boolean, so no parameterless constructor exists.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System.Collections.Generic;
using Eltaria.DataObject.Campaign;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Event
{
    public class EventGanttResponse : ControllerResponsePcl
    {
        public EventGanttResponse(bool s) : base(s)
        {
        }

        public List<EventGanttTypeItem> Data { get; set; }
    }
}
