/*
 * Builds the moblock layout for the home page and for each channel type, and pages through the
 * posts of the layout's wall. GetHome and GetChannel fetch a moblock list from the web API. They
 * pass it through GetFullMoblock, which finds the first wall moblock and fetches up to 20 posts of
 * its channel, and then hand the result to WithCache with read and store delegates for a key
 * rooted at "Moblock". LoadNextPosts reads the list descriptor stored under the same key. It
 * serves a page from cached post ids when enough are held, and otherwise calls the channel content
 * endpoint with the continuation token. A flag tells StoreNewPostsInCache whether the page came
 * from the API. One shared instance is reached through Instance.
 */
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Posts.Extensions;
using Eltaria.Mobile.Core.Services.Posts.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Moblock;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts;
using Microsoft.AspNetCore.SignalR.Client;
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.Moblock;
using Eltaria.Signal.Common.Model;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Client.Signal;
using Eltaria.Mobile.Client.Signal.Impl;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.Bookmarks;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Observer;
using Eltaria.Mobile.Common.Logger;
using Eltaria.Mobile.Common.Settings;
using Eltaria.Mobile.Core.Configuration;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Posts;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Core.Services.SocialNetworks;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Channels;
using Eltaria.Mobile.Core.Services.MoblockCache;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Moblock;
using Eltaria.Mobile.Core.Services.Bookmarks;
using Eltaria.Mobile.Core.Services.Channels.Observers;
using Eltaria.Mobile.Core.Services.Connection;
using Eltaria.Mobile.Core.Services.DefaultPostMoblocks;
using Eltaria.Mobile.Core.Services.DI;
using Eltaria.Mobile.Core.Services.Posts.SignalREvents;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Subscriptions;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.Services.Wall.SignalREvents.Models;
using Eltaria.Mobile.Theme;

namespace Eltaria.Mobile.Core.Services.Posts;

internal class MoblockService : ServiceBase
{
    /// <summary>
    /// Guards only the first creation of the shared instance in Instance.
    /// </summary>
    private static readonly object Instancelock = new object();
    private const string RootCacheKey = "Moblock";

    private static MoblockService _instance;

    /// <summary>
    /// Double-checked locking: the outer null check avoids taking the lock once the instance
    /// exists, and the inner one stops two threads that both passed the outer check from each
    /// creating an instance.
    /// </summary>
    public static MoblockService Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (Instancelock)
                {
                    if (_instance == null)
                    {
                        _instance = new MoblockService();
                    }
                }
            }

            return _instance;
        }
    }

    /// <summary>
    /// The home layout comes from "/Moblock/" and is cached under the same key that
    /// GetMoblockListDescriptorCacheKey returns for the home page, so LoadNextPosts with IsHomePage
    /// finds the descriptor stored here.
    /// </summary>
    public IObservable<GetMoblocksResult> GetHome(CancellationToken ct,
        Func<GetMoblocksResult, Task> onCachedResultReceived,
        Func<GetMoblocksResult, Task> onApiResultReceived,
        Func<GetMoblocksResult, bool> shouldRaiseApiCallback,
        GetRequestReturnMode returnMode = GetRequestReturnMode.CacheThenAPI)
    {
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(GetHome));
        
        return WebApiHttpClient.Instance.ObservableGet<ListMoblocksResponse>(ct, "/Moblock/")
            .SelectMany(async m =>
            {
                // A missing response or a cancelled token skips the posts request and hands null
                // on to WithCache.
                if (m == null || ct.IsCancellationRequested)
                {
                    return null;
                }
                
                return await GetFullMoblock(ct, m.Moblocks).ConfigureAwait(false);
            })
            .WithCache(
                $"Store - {nameof(GetHome)}",
                innerCt => GetMoblocksFromCache(innerCt, cacheKey),
                (innerCt, response) => StoreMoblocksInCache(innerCt, cacheKey, response),
                onCachedResultReceived,
                onApiResultReceived,
                shouldRaiseApiCallback,
                returnMode);
    }
    
    private Task<GetMoblocksResult> GetMoblocksFromCache(CancellationToken ct, string cacheKey)
    {
        return MoblockCacheService.Instance.GetMoblocks(ct, cacheKey);
    }

    private Task StoreMoblocksInCache(CancellationToken ct, string cacheKey, GetMoblocksResult result)
    {
        // Null or empty layouts are not stored, so a failed or empty fetch leaves the layout
        // already in the cache in place.
        if (ct.IsCancellationRequested || result == null || !result.Moblocks.Safe().Any())
        {
            return Task.CompletedTask;
        }

        return MoblockCacheService.Instance.StoreMoblocks(ct, cacheKey, result);
    }

    /// <summary>
    /// Copies the channel id and pin filter of the first wall moblock onto the result so later page
    /// requests can repeat them. It also records the fetched post ids in order, with the
    /// continuation token, as the PostListDescriptor that LoadPostsFromCache pages through. A
    /// layout without a wall moblock yields an empty post list but still gets a descriptor.
    /// </summary>
    private async Task<GetMoblocksResult> GetFullMoblock(CancellationToken ct, List<MoblockSdo> moblocks)
    {
        var result = new GetMoblocksResult
        {
            Moblocks = moblocks,
            IsFromCache = false
        };
            
        var wallMoblock = moblocks.OfType<WallMoblockSdo>().FirstOrDefault();

        if (wallMoblock != null)
        {
            result.ChannelId = wallMoblock.ChannelId;
            result.PostPinFilter = wallMoblock.PinFilter;
        }
        
        var postsToDisplay = await GetWallPosts(ct, moblocks).ConfigureAwait(false);
            
        // GetChannelImpl returns null when offline; the layout is still returned, with no posts
        // and no descriptor.
        if (postsToDisplay == null)
        {
            result.Posts = new List<EltariaPostSdo>();
            result.PostListDescriptor = null;
            return result;
        }
            
        result.Posts = postsToDisplay.Posts.Safe().ToList();
        // The continuation token is turned from null into an empty string, so the descriptor never
        // holds null.
        result.PostListDescriptor = new PostsListDescriptor
        {
            PostsKeys = postsToDisplay.Posts.Safe().Select(p => p.Id).ToList(),
            ContinuationToken = postsToDisplay.ContinuationToken ?? string.Empty
        };

        return result;

    }
    /// <summary>
    /// Without a wall moblock this returns a successful empty response and makes no request. A
    /// channel id that ChannelsService cannot resolve falls back to the news channel, and the first
    /// page holds 20 posts.
    /// </summary>
    private async Task<PostListResponsePcl> GetWallPosts(CancellationToken ct, List<MoblockSdo> moblocks)
    {
        var wallMoblock = moblocks.Safe().OfType<WallMoblockSdo>().FirstOrDefault();

        if (wallMoblock == null)
        {
            return new PostListResponsePcl
            {
                Success = true,
                Posts = new List<EltariaPostSdo>(),
                ContinuationToken = string.Empty
            };
        }
        
        var channel = await ChannelsService.Instance.GetById(wallMoblock.ChannelId);

        if (channel == null)
        {
            channel = await ChannelsService.Instance.GetNewsChannel();
        }

        var postsToDisplay = await GetChannelImpl(
            ct,
            GetChannelContentEndpoint(channel.GetPostListType(), channel.Id),
            20,
            pinFilter: wallMoblock.PinFilter);

        return postsToDisplay;
    }

    /// <summary>
    /// The cache key is computed the same way as in LoadNextPostsImpl, so StoreNewPostsInCache
    /// updates the descriptor that was read there.
    /// </summary>
    public IObservable<LoadNextPostsResult> LoadNextPosts(LoadPostRequest request)
    {
        var cacheKey = GetMoblockListDescriptorCacheKey(request.ChannelType, request.ChannelId, request.IsHomePage);

        return Observable
            .FromAsync(() => LoadNextPostsImpl(request))
            .StoreNewPostsInCache(cacheKey);
    }
    
    /// <summary>
    /// Cached posts win: the request is answered from them with ShouldUpdateCache false, keeping
    /// the descriptor's continuation token so the next API call resumes after the last fetched
    /// page. Only when the cache cannot fill the page is the API called, with ShouldUpdateCache
    /// true.
    /// </summary>
    public async Task<StoreNewPostsInCacheRequest> LoadNextPostsImpl(LoadPostRequest request)
    {
        var cacheKey = GetMoblockListDescriptorCacheKey(request.ChannelType, request.ChannelId, request.IsHomePage);

        var moblockListDescriptor = await MoblockCacheService.Instance.GetMoblockListDescriptor(CancellationToken.None, cacheKey)
            .ConfigureAwait(false);
        
        var postsFromCache = await LoadPostsFromCache(request).ConfigureAwait(false);

        if (postsFromCache.Safe().Any())
        {
            return new StoreNewPostsInCacheRequest
            {
                Response = new PostListResponsePcl
                {
                    Posts = postsFromCache.ToList(),
                    ContinuationToken = request.PostListDescriptor.ContinuationToken ?? string.Empty
                },
                MoblockListDescriptor = moblockListDescriptor,
                ShouldUpdateCache = false,
                RequestedChannelId = request.ChannelId
            };
        }

        // The API page size is fixed at 20 whatever request.Count is, and the descriptor's
        // continuation token selects where the server continues.
        var result = await GetChannelImpl(
            CancellationToken.None,
            GetChannelContentEndpoint(request.ChannelType, request.ChannelId),
            20,
            continuationToken: request.PostListDescriptor?.ContinuationToken,
            pinFilter: request.PostPinFilter)
            .ConfigureAwait(false);
        
        return new StoreNewPostsInCacheRequest
        {
            Response = result,
            MoblockListDescriptor = moblockListDescriptor,
            ShouldUpdateCache = true,
            RequestedChannelId = request.ChannelId
        };
    }

    /// <summary>
    /// Page is 1-based. With Page 2, Count 10 and 25 keys, from is 10 and toLoad is min(10, 15) =
    /// 10, giving keys 10 to 19; a third page would give from 20 and toLoad min(10, 5) = 5 if
    /// HasEnoughPostsInCache admits it. A missing descriptor, or one it rejects, gives an empty
    /// list.
    /// </summary>
    public async Task<IEnumerable<EltariaPostSdo>> LoadPostsFromCache(LoadPostRequest request)
    {
        if (request?.PostListDescriptor == null ||
            !request.PostListDescriptor.HasEnoughPostsInCache(request.Page, request.Count))
        {
            return new List<EltariaPostSdo>();
        }

        var from = (request.Page - 1) * request.Count;
        var toLoad = Math.Min(request.Count, request.PostListDescriptor.PostsKeys.Count - from);

        var tasks = new List<Task<EltariaPostSdo>>();

        // Each post is read from the cache on the thread pool in parallel; Task.WhenAll returns
        // the results in key order.
        foreach (var postId in request.PostListDescriptor.PostsKeys.GetRange(from, toLoad))
        {
            tasks.Add(Task.Run(() => MoblockCacheService.Instance.LoadPostFromCache(CancellationToken.None, postId)));
        }

        return await Task.WhenAll(tasks).ConfigureAwait(false);
    }

    /// <summary>
    /// The home page shares one key whatever the channel type and id.
    /// </summary>
    private string GetMoblockListDescriptorCacheKey(ChannelType channelType, Guid channelId, bool isHomePage)
    {
        if (isHomePage)
        {
            return CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(GetHome));
        }

        return GetChannelMoblocksCacheKey(channelType, channelId);
    }

    /// <summary>
    /// Same flow as GetHome, but the channel endpoint returns a bare moblock list. Only a null
    /// response skips the posts request here.
    /// </summary>
    public IObservable<GetMoblocksResult> GetChannel(CancellationToken ct,
        ChannelType type,
        Guid channelId,
        Func<GetMoblocksResult, Task> onCachedResultReceived,
        Func<GetMoblocksResult, Task> onApiResultReceived,
        Func<GetMoblocksResult, bool> shouldRaiseApiCallback,
        GetRequestReturnMode returnMode = GetRequestReturnMode.CacheThenAPI)
    {
        var cacheKey = GetChannelMoblocksCacheKey(type, channelId);

        var channelMoblocksEndpoint = GetChannelMoblocksEndpoint(type, channelId);

        return WebApiHttpClient.Instance.ObservableGet<List<MoblockSdo>>(ct, channelMoblocksEndpoint)
            .SelectMany(async m =>
            {
                if (m == null)
                {
                    return null;
                }

                return await GetFullMoblock(ct, m);
            })
            .WithCache(
                $"Store - {channelMoblocksEndpoint}",
                innerCt => GetMoblocksFromCache(innerCt, cacheKey),
                (innerCt, response) => StoreMoblocksInCache(innerCt, cacheKey, response),
                onCachedResultReceived,
                onApiResultReceived,
                shouldRaiseApiCallback,
                returnMode);
    }

    /// <summary>
    /// Offline, this returns a completed null task and sends no request, which callers treat as "no
    /// posts". The count, continuationToken, optionMapping and pinFilter arguments are always sent,
    /// continuationToken possibly as null; category and socialNetwork are added only when given.
    /// </summary>
    private Task<PostListResponsePcl> GetChannelImpl(CancellationToken ct,
        string endpoint,
        int count,
        string continuationToken = null,
        Guid? category = null,
        SocialNetworkNameSdo? socialNetwork = null,
        PostPinFilterSdo pinFilter = PostPinFilterSdo.All)
    {
        if (!ResilienceService.Instance.IsConnected)
        {
            return Task.FromResult((PostListResponsePcl)null);
        }

        var queryStringArgs = new List<KeyValuePair<string, string>>
        {
            new("count", count.ToString()),
            new("continuationToken", continuationToken),
            new("optionMapping", EltariaPostMappingTypeSdo.Detail.ToString()),
            new("pinFilter", pinFilter.ToString())
        };

        if (category != null)
        {
            queryStringArgs.Add(new KeyValuePair<string, string>("category", category.Value.ToString()));
        }

        if (socialNetwork != null)
        {
            queryStringArgs.Add(new KeyValuePair<string, string>("socialNetwork", socialNetwork.Value.ToString()));
        }

        return WebApiHttpClient.Instance.GetAsync<PostListResponsePcl>(endpoint, ct, queryStringArgs);
    }
    
    /// <summary>
    /// Only Channel includes the channel id in the key; types not listed map to an empty string.
    /// </summary>
    private string GetChannelMoblocksCacheKey(ChannelType type, Guid channelId)
    {
        switch (type)
        {
            case ChannelType.MyEltaria:
                return CacheService.Instance.ComputeCacheKey(RootCacheKey, "MyEltariaMoblocks");
            case ChannelType.News:
                return CacheService.Instance.ComputeCacheKey(RootCacheKey, "NewsMoblocks");
            case ChannelType.Buzz:
                return CacheService.Instance.ComputeCacheKey(RootCacheKey, "HotPostsMoblocks");
            case ChannelType.MyBookmarks:
                return CacheService.Instance.ComputeCacheKey(RootCacheKey, "MyBookmarksMoblocks");
            case ChannelType.Channel:
                return CacheService.Instance.ComputeCacheKey(RootCacheKey, "ChannelMoblocks", channelId.ToString());
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Moblock layout endpoints, with trailing slashes; types not listed give an empty path.
    /// </summary>
    private string GetChannelMoblocksEndpoint(ChannelType type, Guid channelId)
    {
        switch (type)
        {
            case ChannelType.MyEltaria:
                return "/Channels/MyEltaria/Moblocks/";
            case ChannelType.News:
                return "/Channels/News/Moblocks/";
            case ChannelType.Buzz:
                return "/Channels/HotPosts/Moblocks/";
            case ChannelType.MyBookmarks:
                return "/Channels/MyBookmarks/Moblocks/";
            case ChannelType.Channel:
                return $"/Channels/{channelId}/Moblocks/";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Post list endpoints used by GetChannelImpl; unlike the moblock paths they have no leading or
    /// trailing slash.
    /// </summary>
    private string GetChannelContentEndpoint(ChannelType type, Guid channelId)
    {
        switch (type)
        {
            case ChannelType.MyEltaria:
                return "Posts/Channel/MyEltaria";
            case ChannelType.News:
                return "Posts/Channel/News";
            case ChannelType.Buzz:
                return "Posts/Channel/Buzz";
            case ChannelType.MyBookmarks:
                return "Posts/Channel/MyBookmarks";
            case ChannelType.Channel:
                return $"Posts/Channel/{channelId}";
            default:
                return string.Empty;
        }
    }
}
