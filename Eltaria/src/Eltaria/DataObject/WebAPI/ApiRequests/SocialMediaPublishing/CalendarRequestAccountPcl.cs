/*
 * Identifies one account for a calendar request by its social network and account id.
 */
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.WebAPI.ApiRequests.SocialMediaPublishing
{
    public class CalendarRequestAccountPcl
    {
        public SocialNetworkNameSdo Network { get; set; }
        public string AccountId { get; set; }
    }
}
