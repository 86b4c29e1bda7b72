/*
 * Input to StoreNewPostsInCache: the server page, the channel id passed through to the result, and
 * the moblock list that is re-stored only when ShouldUpdateCache is set.
 */
using System;
using Eltaria.Mobile.Core.Services.MoblockCache.CacheDescriptors;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts;

namespace Eltaria.Mobile.Core.Services.Posts.Models
{
    public class StoreNewPostsInCacheRequest
    {
        public MoblockListDescriptor MoblockListDescriptor { get; set; }

        public PostListResponsePcl Response { get; set; }

        public bool ShouldUpdateCache { get; set; }

        public Guid RequestedChannelId { get; set; }
    }
}
