/*
 * Campaign details attached to a Gantt item: the campaign type, header and text colours as
 * strings, the admin campaign state, an action count and an image URL.
 */
using Eltaria.DataObject.Campaign;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Event.GantItemInfos
{
    public class EventCampaignInfos
    {
        public EventCampaignInfos()
        {
        }

        public string CampaignType { get; set; }
        public string ColorHeader { get; set; }
        public string ColorText { get; set; }
        public AdminCampaignStateSdo State { get; set; }
        public int NbAction { get; set; }
        public string ImageUrl { get; set; }
    }

}
