/*
 * One wall filter entry combining a network, an origin type and a push destination network.
 */
namespace Eltaria.DataObject.SocialNetwork.Wall
{
    public class SocialNetworkOriginFilterSdo
    {
        public SocialNetworkOriginFilterSdo()
        {
        }

        public SocialNetworkNameSdo Network { get; set; }
        public SocialNetworkOriginFilterTypeSdo Origin { get; set; }
        public SocialNetworkNameSdo PushDestination { get; set; }
    }
}
