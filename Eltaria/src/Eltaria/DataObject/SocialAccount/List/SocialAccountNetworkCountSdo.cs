/*
 * Account count for one network, together with a separate CountInternal figure.
 */
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.SocialAccount.List
{
    public class SocialAccountNetworkCountSdo
    {
        public SocialNetworkNameSdo SocialNetwork { get; set; }
        public int Count { get; set; }
        public int CountInternal { get; set; }
    }
}
