/*
 * One page of posts as emitted by StoreNewPostsInCache, whose continuation token is empty there
 * rather than null.
 */
using Eltaria.DataObject.Post;
using System;
using System.Collections.Generic;

namespace Eltaria.Mobile.Core.Services.Posts.Models
{
    public class LoadNextPostsResult
    {
        public IEnumerable<EltariaPostSdo> Posts { get; set; }

        public string ContinuationToken { get; set; }

        public Guid RequestedChannelId { get; set; }
    }
}
