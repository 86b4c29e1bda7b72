using Eltaria.DataObject.SocialNetwork;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.SocialNetwork
{
    /// <summary>
    /// Update Organize Parameters
    /// </summary>
    public class UpdateConnectableSocialNetworksRequestPcl
    {
        /// <summary>
        /// Active Social Networks list
        /// </summary>
        public List<SocialNetworkNameSdo> ActiveSocialNetworks { get; set; }
    }
}
