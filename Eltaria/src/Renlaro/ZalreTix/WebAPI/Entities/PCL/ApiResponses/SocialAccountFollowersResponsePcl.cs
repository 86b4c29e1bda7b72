/*
 * Returns the follower history of a social account as a list of data points for a graph.
 */
using Eltaria.DataObject.SocialAccount.Followers;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses
{
    public class SocialAccountFollowersResponsePcl : ControllerResponsePcl
    {
        public System.Collections.Generic.List<SoaFollowersHistoryDataSdo> GraphData { get; set; }
    }
}
