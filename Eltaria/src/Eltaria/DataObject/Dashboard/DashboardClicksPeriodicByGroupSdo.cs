/*
 * Holds one group's click count for a network stored as a short name string; NetworkName converts
 * that string to the network enum on each call.
 */
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Dashboard
{
    public class DashboardClicksPeriodicByGroupSdo
    {
        public string Network { get; set; }
        public SocialNetworkNameSdo NetworkName() => Network.GetSocialNetworkFromShortName();
        public int NbClicks { get; set; }
        public string GroupName { get; set; }
    }
}
