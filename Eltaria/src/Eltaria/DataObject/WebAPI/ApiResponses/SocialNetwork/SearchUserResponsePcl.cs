using Eltaria.DataObject.SocialNetwork.User;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.SocialNetwork
{
    /// <summary>
    /// Users of a social network found by a search, to mention them.
    /// </summary>
    public class SearchUserResponsePcl : ControllerResponsePcl
    {
        public IEnumerable<SocialNetworkUserSdo> Users { get; set; }
    }
}
