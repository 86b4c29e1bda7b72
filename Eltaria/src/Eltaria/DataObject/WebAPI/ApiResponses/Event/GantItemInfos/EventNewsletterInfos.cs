/*
 * Newsletter details for a Gantt item: whether it is periodic, and its state.
 */
using Eltaria.DataObject.Newsletter;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Event.GantItemInfos
{
    public class EventNewsletterInfos
    {
        public EventNewsletterInfos()
        {

        }
        public bool IsPeriodic { get; set; }
        public NewsletterStateSdo State { get; set; }
    }
}
