/*
 * Smc project details for a Gantt item: the main image short code, a description, the project
 * state and a PotId Guid.
 */
using Eltaria.DataObject.SupportMyCause;
using System;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Event.GantItemInfos
{
    public class EventSmcInfos
    {
        public EventSmcInfos()
        {

        }
        public string MainImageShortCode { get; set; }
        public string Description { get; set; }
        public SmcProjectStateSdo State { get; set; }
        public Guid PotId { get; set; }
    }
}
