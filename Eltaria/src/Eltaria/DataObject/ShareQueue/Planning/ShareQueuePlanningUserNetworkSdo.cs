/*
 * Pairs a social network name with an account id on that network.
 */
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.ShareQueue.Planning
{
    public class ShareQueuePlanningUserNetworkSdo
    {
        public SocialNetworkNameSdo Network { get; set; }
        public string NetworkAccountId { get; set; }
    }
}
