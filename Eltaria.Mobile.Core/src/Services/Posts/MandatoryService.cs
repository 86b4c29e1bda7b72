using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.WebAPI.SocialActions;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Core.Services.Cache;

namespace Eltaria.Mobile.Core.Services.Posts
{
    /// <summary>
    /// The posts the user must read: the list, cached a quarter of an hour, and the read receipt
    /// that takes a post off it.
    /// </summary>
    public class MandatoryService : ServiceBase
    {
        private const string RootCacheKey = "Mandatory";
        private const string PostsKey = "Posts";

        private static readonly object Instancelock = new object();
        private static MandatoryService _instance;

        public static MandatoryService Instance
        {
            get
            {
                if (_instance == null)
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new MandatoryService();
                    }

                return _instance;
            }
        }

        private static string PostsCacheKey => CacheService.Instance.ComputeCacheKey(RootCacheKey, PostsKey);

        /// <summary>
        /// The mandatory posts not read yet, from the cache unless forceRefresh.
        /// </summary>
        public async Task<IList<EltariaPostSdo>> GetPostsList(CancellationToken ct, bool forceRefresh = false)
        {
            if (!forceRefresh)
            {
                var cached = await CacheService.Instance.GetObjectAsync<List<EltariaPostSdo>>(PostsCacheKey);
                if (cached != null)
                    return cached;
            }

            var response = await WebApiHttpClient.Instance.GetAsync<PostListResponsePcl>("/Posts/Mandatory", ct);
            var posts = response?.Posts ?? new List<EltariaPostSdo>();
            if (response?.Success == true)
                await CacheService.Instance.StoreObjectAsync(posts, PostsCacheKey, CacheDurations.MandatoryPosts);

            return posts;
        }

        public async Task<bool> HaveMandatoryPosts(CancellationToken ct)
            => (await GetPostsList(ct)).Any();

        public async Task<bool> IsPostMandatory(Guid postId, CancellationToken ct)
            => (await GetPostsList(ct)).Any(p => p.Id == postId);

        /// <summary>
        /// Tells the server the post was read; once it agrees, the list is fetched again next time.
        /// </summary>
        public async Task<ControllerResponsePcl> ReadContent(ReadReceiptAction action)
        {
            var response = await WebApiHttpClient.Instance.PostAsync<ControllerResponsePcl>($"/Posts/{action.PostId}/ReadReceipt", action);
            if (response?.Success == true)
                await CacheService.Instance.ClearCacheAsync(PostsCacheKey);

            return response;
        }
    }
}
