/*
 * Returns a batch of user publishing posts and a flag telling the client whether more posts remain
 * to load.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.UserPublishing.List;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.UserPublishing
{
    public class UserPublishingListResponsePcl : ControllerResponsePcl
    {
        public List<UserPublishingItemSdo> Posts { get; set; }

        public bool HasMorePosts { get; set; }
    }
}
