/*
 * Teams share data with a per-user read-through cache, on top of the default labels. Each read
 * builds a key from the root name, a method name and the current user's id, and returns the cached
 * object if one is found. Otherwise it calls the web API and stores the response under that key,
 * and ClearShareTeamsCache drops those entries so later reads go back to the server. Every method
 * reads the current user's profile, so one must be loaded before any of them runs.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.WebAPI.ApiResponses.MicrosoftTeams;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Services.Cache;

namespace Eltaria.Mobile.Core.Services.Share;

public class ShareTeamsSocialNetworkInformationService: ShareSocialNetworkInformationServiceBase
{
    private static readonly object Instancelock = new object();
    private static ShareTeamsSocialNetworkInformationService _instance;
    public static ShareTeamsSocialNetworkInformationService Instance
    {
        get
        {
            if (_instance == null)
                lock (Instancelock)
                {
                    if (_instance == null)
                        _instance = new ShareTeamsSocialNetworkInformationService();
                }

            return _instance;
        }
    }
    /// <summary>
    /// Shared root for every cache key this class builds and clears. Changing it leaves entries
    /// stored under the old value out of reach of the clear method.
    /// </summary>
    private const string RootCacheKey = "SocialNetwork";

    public async Task<GetMicrosoftShareTargetsResponsePcl> GetShareTeamRecentChats(string NextPageToken, CancellationToken ct)
    {
        // The page token is its own key part, so each page of recent chats is cached separately.
        // The search is sent with an empty query and a page size of 50.
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "GetTeamsRecentChats", EltariaApp.Instance.CurrentUserProfile.User.Id.ToString(),NextPageToken);
        var cachedData = await CacheService.Instance.GetObjectAsync<GetMicrosoftShareTargetsResponsePcl>(cacheKey, "GetShareTeamRecentChats");
        if (cachedData != null)
        {
            return cachedData;
        }
        var parameters = new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>("q", ""),
            new KeyValuePair<string, string>("count", "50"),
            new KeyValuePair<string, string>("nextPageToken", NextPageToken)
        };
        var recentChats = await WebApiHttpClient.Instance.GetAsync<GetMicrosoftShareTargetsResponsePcl>("SocialNetwork/teams/recent-chats/search", ct, parameters);

        // Any non-null response is cached for CacheDurationInMn.One, whether or not it reports
        // success.
        if (recentChats != null)
        {
            //send to caching system
            await CacheService.Instance.StoreObjectAsync(recentChats, cacheKey, CacheDurationInMn.One, "GetShareTeamRecentChats");
        }

        return recentChats;
    }

    /// <summary>
    /// Read-through cache for the user's teams. Its key holds no page or team part, so there is one
    /// entry per user.
    /// </summary>
    public async Task<GetMicorosftTeamsUserTeamsResponsePcl> GetShareTeamsTeams(CancellationToken ct)
    {
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "GetShareTeamsTeams", EltariaApp.Instance.CurrentUserProfile.User.Id.ToString());
        var cachedData = await CacheService.Instance.GetObjectAsync<GetMicorosftTeamsUserTeamsResponsePcl>(cacheKey, "GetShareTeamsTeams");
        if (cachedData != null)
        {
            return cachedData;
        }
        var teamsTeams = await WebApiHttpClient.Instance.GetAsync<GetMicorosftTeamsUserTeamsResponsePcl>("SocialNetwork/teams/teams", ct);

        // Only a response with at least one team is cached, for CacheDurationInMn.DemiH. An empty
        // or missing list is returned without caching, so the next call asks the server again.
        if (teamsTeams != null && teamsTeams.Teams?.Count > 0)
        {
            //send to caching system
            await CacheService.Instance.StoreObjectAsync(teamsTeams, cacheKey, CacheDurationInMn.DemiH, "GetShareTeamsTeams");
        }

        return teamsTeams;
    }

    public async Task<GetMicrosoftShareTargetsResponsePcl> GetShareTeamsChannel(string channelId, CancellationToken ct)
    {
        // The channel id is joined directly onto the user id as a single key part, so each team's
        // channels get their own entry.
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "GetShareTeamsChannel", EltariaApp.Instance.CurrentUserProfile.User.Id.ToString() + channelId);
        var cachedData = await CacheService.Instance.GetObjectAsync<GetMicrosoftShareTargetsResponsePcl>(cacheKey, "GetShareTeamsChannel");
        if (cachedData != null)
        {
            return cachedData;
        }
        var teamsChannels = await WebApiHttpClient.Instance.GetAsync<GetMicrosoftShareTargetsResponsePcl>($"SocialNetwork/teams/{channelId}/channels", ct);
        // Caching here requires Success to be true; a null or failed response goes back to the
        // caller uncached.
        if (teamsChannels is { Success: true })
        {
            await CacheService.Instance.StoreObjectAsync(teamsChannels, cacheKey, CacheDurationInMn.DemiH, "GetShareTeamsChannel");
        }

        return teamsChannels;
    }

    /// <summary>
    /// The teams key is built from the root, a method name and the user id alone, and cleared as
    /// is. The recent chats (one key per page token) and the channels (one key per team) are
    /// cleared by the parts their keys hold: the root with the method name, and the user id.
    /// </summary>
    public async Task ClearShareTeamsCache()
    {
        //Target Teams new chat block
        await CacheService.Instance.ClearCacheThatContainsKeys(new List<string> { RootCacheKey + "GetTeamsRecentChats", EltariaApp.Instance.CurrentUserProfile.User.Id.ToString() });

        //target Teams teams block
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "GetShareTeamsTeams", EltariaApp.Instance.CurrentUserProfile.User.Id.ToString());
        await CacheService.Instance.ClearCacheAsync(cacheKey);

        //target teams channels block
        await CacheService.Instance.ClearCacheThatContainsKeys(new List<string> { RootCacheKey + "GetShareTeamsChannel", EltariaApp.Instance.CurrentUserProfile.User.Id.ToString() });
    }
}
