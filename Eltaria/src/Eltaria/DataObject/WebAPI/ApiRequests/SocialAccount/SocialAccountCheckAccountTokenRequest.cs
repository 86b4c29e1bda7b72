/*
 * Carries a single value, the social network, for an account token check.
 */
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.WebAPI.ApiRequests.SocialAccount
{
    public class SocialAccountCheckAccountTokenRequest
    {
        public SocialNetworkNameSdo SocialNetwork { get; set; }
    }
}
