/*
 * Pairs a network with its click count, held as a double.
 */
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Dashboard
{
    public class DashboardClicksPeriodicSdo
    {
        public SocialNetworkNameSdo Network { get; set; }
        public double NbClicks { get; set; }
    }
}
