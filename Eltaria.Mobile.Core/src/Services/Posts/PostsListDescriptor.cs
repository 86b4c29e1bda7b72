/*
 * Cached list of post ids in display order, plus the server continuation token.
 * StoreNewPostsInCache appends to it, and Clone copies the id list.
 */
using Eltaria.Mobile.Common.Services.Serializer;
using System;
using System.Collections.Generic;

namespace Eltaria.Mobile.Core.Services.Posts
{
    public class PostsListDescriptor : ICloneable
    {
        public PostsListDescriptor()
        {
            PostsKeys = new List<Guid>();
        }

        public List<Guid> PostsKeys { get; set; }

        public string ContinuationToken { get; set; }

        /// <summary>
        /// Page is 1-based. For page 3 and count 20, firstMoblock is 40, so at least 41 keys are
        /// needed; only the page's first key must exist, not the whole page.
        /// </summary>
        public bool HasEnoughPostsInCache(int page, int count)
        {
            var firstMoblock = (page - 1) * count;

            return PostsKeys != null && PostsKeys.Count > firstMoblock;
        }

        /// <summary>
        /// The new list means adding keys to the clone leaves this instance's list unchanged.
        /// </summary>
        public object Clone()
        {
            return new PostsListDescriptor 
            { 
                PostsKeys = new List<Guid>(PostsKeys), 
                ContinuationToken = ContinuationToken 
            };
        }
    }
}
