/*
 * Fetches post data from the web API under /Posts and keeps local copies through one lazily
 * created shared instance. Most methods follow the same steps: build a key from RootCacheKey, an
 * operation name and the arguments, then return the cached object unless forceRefresh is set.
 * Otherwise they GET from the server, store the result with a duration chosen per method, and
 * return it. Whole posts go through MoblockCacheService instead of CacheService. Some methods log
 * exceptions and return null while others let them propagate. Clear methods work only while they
 * build keys exactly as the matching getters do.
 */
using Eltaria.Mobile.Core.Services.MoblockCache;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Moblocks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Services.Serializer;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Core.Services.Notifications;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Post;
using Renlaro.ZalreTix.Resources;
using Eltaria.Mobile.Common.Models.Errors;
using System.Web;
using Eltaria.DataObject.Post.Live;
using Eltaria.DataObject.Post.Detail;
using Eltaria.DataObject.WebAPI.ApiResponses.Post.Detail;
using Eltaria.DataObject.WebAPI.ApiResponses.Moblocks;
using Eltaria.DataObject.Post.Likes;
using Eltaria.DataObject.WebAPI.ApiResponses.Post;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.Share.ShareDetail;

namespace Eltaria.Mobile.Core.Services.Posts
{
    public class PostService : ServiceBase
    {
        /// <summary>
        /// First key segment for every CacheService entry built here; changing it means entries
        /// already stored under the old key are no longer found.
        /// </summary>
        private const string RootCacheKey = "Post";

        #region Singleton

        /// <summary>
        /// Guards creation of the single shared instance.
        /// </summary>
        private static readonly object Instancelock = new object();

        private static PostService _instance;

        public static PostService Instance
        {
            get
            {
                // Unlocked fast path once the instance exists.
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        // Checked again under the lock because another thread may have created the
                        // instance between the first check and taking the lock.
                        if(_instance == null)
                        {
                            _instance = new PostService();
                        }
                    }
                }

                return _instance;
            }
        }

        #endregion

        /// <summary>
        /// Reads the post from the post cache unless forceRefresh is set, and a cache miss falls
        /// back to the server. Any exception from the cache or the request is logged with the
        /// postId, and the method then returns null.
        /// </summary>
        public async Task<EltariaPostSdo> GetByIdAsync(Guid postId, CancellationToken ct, bool forceRefresh = false)
        {
            try
            {
                if (!forceRefresh)
                {
                    EltariaPostSdo cachedPost = await MoblockCacheService.Instance.LoadPostFromCache(ct, postId);
                    if (cachedPost != null)
                        return cachedPost;
                }

                var data = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("postId", postId.ToString())
                };

                var post = await WebApiHttpClient.Instance.GetAsync<EltariaPostSdo>("/Posts/GetById", ct, data);

                if (post != null)
                {
                    // A fetched post is written back so the next call without forceRefresh is
                    // served from cache; a null reply is not cached.
                    await MoblockCacheService.Instance.StorePostInCache(post);
                }

                return post;

            }
            catch (Exception ex)
            {
                var parameters = new Dictionary<string, string>
                {
                    { "postId", postId.ToString() },
                };

                AppLogger.Instance.TrackException(ex, parameters);
            }

            return null;
        }

        /// <summary>
        /// Returns false and writes nothing for a null post.
        /// </summary>
        public async Task<bool> UpdatePostInCacheAsync(EltariaPostSdo post)
        {
            if (post != null)
            {
                await MoblockCacheService.Instance.StorePostInCache(post);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Only touches the local post cache; no web API call is made here.
        /// </summary>
        public async Task<bool> UpdateAsync(EltariaPostSdo post)
        {
            // A post without a Key is rejected with false and left unchanged.
            if(string.IsNullOrEmpty(post?.Key))
            {
                return false;
            }

            // The post is modified in place. For example, a post whose SocialNetworkType equals
            // the AppFacebook name has its ContentImageUrl replaced by the thumbnail URL even when
            // it already has one.
            if (string.IsNullOrEmpty(post.ContentImageUrl) || post.SocialNetworkType == SocialNetworkNameSdo.AppFacebook.ToString())
            {
                post.ContentImageUrl = post.ContentImageThumbnailUrl;
            }

            await MoblockCacheService.Instance.StorePostInCache(post);

            return true;
        }

        /// <summary>
        /// Link preview cached per url and share target for CacheDurationInMn.Week. Cache read
        /// errors propagate, but request errors do not.
        /// </summary>
        public async Task<OgTagLightPCL> GetLinkPrevisuData(string url,
                                                            SocialNetworkNameSdo shareTarget,
                                                            CancellationToken ct,
                                                            bool forceRefresh = false)
        {
            if(!forceRefresh)
            {
                // Must match the key computed again before storing, or stored previews would never
                // be read back.
                var key = CacheService.Instance.ComputeCacheKey(RootCacheKey, "OgPreview", new[] {url, shareTarget.ToString()});

                var local = await CacheService.Instance.GetObjectAsync<OgTagLightPCL>(key, "GetLinkPrevisuData");

                if(local != null)
                {
                    return local;
                }
            }
           
            OgTagLightPCL datas = null;

            try
            {
                var data = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("url", url),
                    new KeyValuePair<string, string>("shareTarget", shareTarget.ToString()),
                };

                datas = await WebApiHttpClient.Instance.GetAsync<OgTagLightPCL>("/Posts/GetLinkPrevisuData", ct, data);
            }
            catch
            {
            }

            // The empty catch above turns any request failure into null; a null result is neither
            // cached nor retried.
            if (datas != null)
            {
                var descriptor = CacheService.Instance.ComputeCacheKey(RootCacheKey, "OgPreview", new[] { url, shareTarget.ToString() });

                await CacheService.Instance.StoreObjectAsync(datas, descriptor, CacheDurationInMn.Week, "GetLinkPrevisuData");
            }

            return datas;
        }

        /// <summary>
        /// The cache key includes TargetFeed, but the request sends only the post id, the target
        /// network and version 3. Requests that differ only in feed therefore get separate cache
        /// entries holding the same server data.
        /// </summary>
        public async Task<PostShareDetailResponsePcl> GetShareDetails(PostShareDetailRequestPcl request, CancellationToken ct, bool forceRefresh = false, bool manageReconnectError = true)
        {
            var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "GetShareDetails", new[]
            {
                            request.PotId.ToString(),
                            request.TargetNetwork.ToString(),
                            request.TargetFeed.ToString(),
                        });

            if (!forceRefresh)
            {
                var local = await CacheService.Instance.GetObjectAsync<PostShareDetailResponsePcl>(cacheKey, "GetShareDetails");

                if (local != null)
                {
                    // A cached reconnect error shows the toast whatever manageReconnectError says
                    // and is still returned; this method itself never stores such responses.
                    if(local.ShareDetailErrorType ==  ShareDetailErrorTypeSdo.ShouldShowReConnect || local.ShareDetailErrorType == ShareDetailErrorTypeSdo.ShouldShowReConnect)
                    {
                        ToastMessagingService.Instance.SendToast(this, Common.Models.ToastMessaging.ToastMessageType.Error, CoreErrorCode.ErrorReconnectFacebook, MvxMsgToast.ToastLength.Long);
                    }

                    return local;
                }
            }

            var data = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("potid", request.PotId.ToString()),
                    new KeyValuePair<string, string>("targetnetwork", request.TargetNetwork.ToString()),
                    new KeyValuePair<string, string>("version", "3")
                };

            // Exceptions from the request are not caught here and reach the caller.
            var shareDetails = await WebApiHttpClient.Instance.GetAsync<PostShareDetailResponsePcl>("/Posts/ShareDetail", ct, data);

            if(shareDetails == null)
            {
                return null;
            }

            // Reconnect errors are never cached, so each later call asks the server again. With
            // manageReconnectError the caller gets a toast and null; without it, the caller gets
            // the raw response to handle.
            if(shareDetails.ShareDetailErrorType == ShareDetailErrorTypeSdo.ShouldShowReConnect || shareDetails.ShareDetailErrorType == ShareDetailErrorTypeSdo.ShouldShowReConnect)
            {
                if (manageReconnectError)
                {
                    ToastMessagingService.Instance.SendToast(this, Common.Models.ToastMessaging.ToastMessageType.Error, CoreErrorCode.ErrorReconnectFacebook, MvxMsgToast.ToastLength.Long);

                    return null;
                }
                else
                {
                    return shareDetails;
                }
            }

            // Only responses without a reconnect error reach this point, and they are kept for
            // CacheDurationInMn.DemiH.
            await CacheService.Instance.StoreObjectAsync(shareDetails, cacheKey, CacheDurationInMn.DemiH, "GetShareDetails");

            return shareDetails;
        }

        public async Task ClearShareDetails()
        {
            // Drops share details for every post and network at once, by passing the same
            // operation name that GetShareDetails gives ComputeCacheKey.
            await CacheService.Instance.ClearCacheThatContainsKeys(new List<string>() { "GetShareDetails" });
        }

        /// <summary>
        /// Article extract cached per post for CacheDurationInMn.Week. A null reply is returned
        /// without caching, and request exceptions propagate.
        /// </summary>
        public async Task<ArticleExtractSdo> ExtractArticle(Guid postId, CancellationToken cancelToken, bool forceRefresh = false)
        {
            var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "ExtractArticle", new [] { postId.ToString() });

            if (!forceRefresh)
            {
                var local = await CacheService.Instance.GetObjectAsync<ArticleExtractSdo>(cacheKey, "ExtractArticle");

                if (local != null)
                {
                    return local;
                }
            }
 
            var data = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("potid", postId.ToString()),
            };
            
            var extract = await WebApiHttpClient.Instance.GetAsync<ArticleExtractSdo>("/Posts/ArticleExtractByPotId", cancelToken, data);

            if (extract == null)
            {
                return null;
            }

            await CacheService.Instance.StoreObjectAsync(extract, cacheKey, CacheDurationInMn.Week, "ExtractArticle");

            return extract;
        }

        public async Task<PostSocLiveDetailSdo> GetLiveHeader(CancellationToken ct, bool forceRefresh = false)
        {
            // The current company id is joined to the operation name, so each company has its own
            // entry and switching company does not return another company's header.
            var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "GetLiveHeader" + EltariaApp.Instance.CurrentCompany.Id, Array.Empty<string>());

            if (!forceRefresh)
            {
                var local = await CacheService.Instance.GetObjectAsync<PostSocLiveDetailSdo>(cacheKey, "GetLiveHeader");

                if (local != null)
                {
                    return local;
                }
            }

            var result = await WebApiHttpClient.Instance.GetAsync<PostSocLiveDetailSdo>("/Posts/Live", ct);

            // The result is stored without a null check.
            await CacheService.Instance.StoreObjectAsync(result, cacheKey, CacheDurationInMn.One, "GetLiveHeader");

            return result;
        }

        /// <summary>
        /// Always asks the server and caches nothing.
        /// </summary>
        public Task<PostSocLiveDetailSdo> GetPostLivePanel(Guid postId, CancellationToken ct, bool forceRefresh = false)
        {
            return  WebApiHttpClient.Instance.GetAsync<PostSocLiveDetailSdo>($"/Posts/{postId}/Live", ct);
        }

        /// <summary>
        /// Any exception is logged and turned into null.
        /// </summary>
        public async Task<EltariaPostDetailSdo> GetDetail(Guid postId, bool retrieveAllComments, CancellationToken ct, bool forceRefresh = false)
        {
            try
            {

                // The key holds only postId, so a cached detail is returned whether or not
                // retrieveAllComments is set on this call.
                var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "GetDetail", new [] { postId.ToString() });

                if (!forceRefresh)
                {
                    var local = await CacheService.Instance.GetObjectAsync<EltariaPostDetailSdo>(cacheKey, "GetDetail");

                    if (local != null)
                    {
                        return local;
                    }
                }

                var data = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("postid", postId.ToString()),
                    new KeyValuePair<string, string>("retrieveAllComments", retrieveAllComments.ToString()),
                };

                var result = await WebApiHttpClient.Instance.GetAsync<EltariaPostDetailSdo>("/Posts/GetDetail", ct, data);

                if(result == null)
                {
                    return null;
                }

                // Kept for CacheDurationInMn.QuartH; a null reply was returned above without
                // caching.
                await CacheService.Instance.StoreObjectAsync(result, cacheKey, CacheDurationInMn.QuartH, "GetDetail");

                return result;
            }
            catch(Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            return null;
        }

        /// <summary>
        /// Recommendations cached per post for CacheDurationInMn.QuartH. A null reply is returned
        /// without caching, and request exceptions propagate.
        /// </summary>
        public async Task<GetRecommandedPostsResponsePcl> GetRecommandedPosts(Guid postId, CancellationToken ct, bool forceRefresh = false)
        {
            var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "GetRecommandedPosts", new[] { postId.ToString() });

            if (!forceRefresh)
            {
                var local = await CacheService.Instance.GetObjectAsync<GetRecommandedPostsResponsePcl>(cacheKey, "GetRecommandedPosts");

                if (local != null)
                {
                    return local;
                }
            }

            var result = await WebApiHttpClient.Instance.GetAsync<GetRecommandedPostsResponsePcl>($"/Posts/{postId}/recommandations", ct);

            if(result == null)
            {
                return null;
            }

            await CacheService.Instance.StoreObjectAsync(result, cacheKey, CacheDurationInMn.QuartH, "GetRecommandedPosts");

            return result;;
        }

        /// <summary>
        /// The key uses the name GetGroupedLikeTypes, which ClearReactionsCache must repeat. A null
        /// server reply yields a new empty list that is not cached, so the next call tries again.
        /// </summary>
        public async Task<List<GroupedLikesTypesWithUsersSdo>> GetGroupedReactionsAsync(Guid PostId, CancellationToken ct, bool forceRefresh = false)
        {
            string cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "GetGroupedLikeTypes", new[] {
                             PostId.ToString(),
                        });

            if (!forceRefresh)
            {
                var local = await CacheService.Instance.GetObjectAsync<List<GroupedLikesTypesWithUsersSdo>>(cacheKey, "GetGroupedReactionsAsync");

                if (local != null)
                {
                    return local;
                }
            }

            var reactions = await WebApiHttpClient.Instance.GetAsync<GroupedLikeTypeWithUsersReponsePcl>("/Posts/" + PostId + "/Likes", ct);

            if (reactions != null)
            {
                // Only the LikeTypesWithUsers list is cached, not the wrapper, which is why cache
                // hits return that list type directly.
                await CacheService.Instance.StoreObjectAsync(reactions.LikeTypesWithUsers, cacheKey,
                                                             CacheDurationInMn.One, "GetGroupedReactionsAsync");
            }
            else
            {
                return new List<GroupedLikesTypesWithUsersSdo>();
            }

            return reactions.LikeTypesWithUsers;
        }

        /// <summary>
        /// Rebuilds exactly the key from GetGroupedReactionsAsync so that the next read goes to the
        /// server.
        /// </summary>
        public async Task ClearReactionsCache(Guid PostId)
        {
            string cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "GetGroupedLikeTypes", new[] {
                             PostId.ToString(),
                        });

            await CacheService.Instance.ClearCacheAsync(cacheKey);
        }

        /// <summary>
        /// PDF preview info cached per post for CacheDurationInMn.One.
        /// </summary>
        public async Task<PostPreviewPdfResponseSdo> GetDocUrl(Guid postId, CancellationToken ct, bool forceRefresh = false)
        {
            var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "GetPostDocUrl", new[] { postId.ToString() });

            if (!forceRefresh)
            {
                var local = await CacheService.Instance.GetObjectAsync<PostPreviewPdfResponseSdo>(cacheKey, "GetDocUrl");

                if (local != null)
                {
                    return local;
                }
            }

            var result = await WebApiHttpClient.Instance.GetAsync<PostPreviewPdfResponseSdo>($"/Posts/{postId}/PreviewPdf", ct);

            // The result is stored without a null check.
            await CacheService.Instance.StoreObjectAsync(result, cacheKey, CacheDurationInMn.One, "GetDocUrl");

            return result;
        }
    }
}
