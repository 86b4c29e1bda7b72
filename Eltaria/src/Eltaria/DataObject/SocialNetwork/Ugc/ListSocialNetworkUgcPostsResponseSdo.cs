/*
 * Response listing user posts from a network for import, with a paging token and a connect prompt
 * flag.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System.Collections.Generic;

namespace Eltaria.DataObject.SocialNetwork.Ugc
{
    public class ListSocialNetworkUgcPostsResponseSdo : ControllerResponsePcl
    {
        public ListSocialNetworkUgcPostsResponseSdo() : base(true)
        {
        }

        public List<SocialNetworkUgcPostSdo> Posts { get; set; }
        public string NextPageToken { get; set; }
        public bool ShowConnect { get; set; }

        /// <summary>
        /// Gives an empty, non-null Posts list with ShowConnect set and NextPageToken left null.
        /// </summary>
        public static ListSocialNetworkUgcPostsResponseSdo ShowConnectIsRequired()
        {
            return new ListSocialNetworkUgcPostsResponseSdo
            {
                Posts = new List<SocialNetworkUgcPostSdo>(),
                ShowConnect = true
            };
        }
    }
}
