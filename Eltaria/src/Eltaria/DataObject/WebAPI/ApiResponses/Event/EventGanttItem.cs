/*
 * One row of an event Gantt chart: an identifier, a label, an audience name and a list of time
 * windows. It also has four info objects for campaign, challenge, newsletter and Smc project
 * details.
 */
using Eltaria.DataObject.WebAPI.ApiResponses.Event.GantItemInfos;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Event
{
    public class EventGanttItem
    {
        public EventGanttItem()
        {
        }

        public string Id { get; set; }
        public string Label { get; set; }
        public string AudienceName{ get; set; }
        /// <summary>
        /// Each GanttTimeWindow holds either a Start/End range or a list of single dates, depending
        /// on which constructor built it.
        /// </summary>
        public List<GanttTimeWindow> TimeWindows { get; set; }

        //Infos about entities related to campaign

        public EventCampaignInfos CampaignInfos { get; set; }
        public EventChallengeInfos ChallengeInfos { get; set; }
        public EventNewsletterInfos NewsletterInfos { get; set; }
        public EventSmcInfos SmcProjectInfos { get; set; }        
    }    
}
