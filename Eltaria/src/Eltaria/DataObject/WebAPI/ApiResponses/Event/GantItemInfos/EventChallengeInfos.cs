/*
 * Challenge details attached to a Gantt item: its state, a logo media short value, the template
 * type and a description.
 */
using Eltaria.DataObject.Challenges;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Event.GantItemInfos
{
    public class EventChallengeInfos
    {
        public EventChallengeInfos()
        {

        }

        public ChallengeStateSdo State { get; set; }
        public string LogoMediaShort { get; set; }
        public ChallengeTemplateSdo TemplateType { get; set; }
        public string Description { get; set; }
    }
}
