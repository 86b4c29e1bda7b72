/*
 * Loads the channel list from the web API, caches it, and answers lookups by id, name or channel
 * kind from an in-memory copy. Lookups go through GetStatic, which loads through GetStored only
 * when the copy is null or empty. GetStored in turn calls GetAllChannelsAsync, which checks the
 * cache before requesting "/Channels/". Saving the MyEltaria selection posts the chosen ids and
 * then calls ClearChannels, which empties the in-memory copy and the cached lists so that the next
 * lookup loads them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.DataObject.Channel;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Channel;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.WebAPI.ApiResponses.Channel;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Cache;

namespace Eltaria.Mobile.Core.Services.Channels;

public class ChannelsService
   : ServiceBase
{
    /// <summary>
    /// Base key that every cached channel-list key is built from; ClearChannels passes it to clear
    /// those entries.
    /// </summary>
    private readonly string _allChannelsCacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "GetAll");

    #region Singleton

    private static ChannelsService _instance;
    private static readonly object Instancelock = new object();
    private const string RootCacheKey = "Channel";
    /// <summary>
    /// Sent as the "count" query parameter on every list request.
    /// </summary>
    private const int _maxChannelsCount = 400;

    /// <summary>
    /// Lazily created singleton using the same double-checked locking as the other services.
    /// </summary>
    public static ChannelsService Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (Instancelock)
                {
                    if (_instance == null)
                    {
                        _instance = new ChannelsService();
                    }
                }
            }

            return _instance;
        }
    }

    #endregion



    /// <summary>
    /// Returns false for a null list or when any step throws, the exception being logged. Otherwise
    /// it returns true.
    /// </summary>
    public async Task<bool> SaveMyEltariaAsync(IList<ChannelSdo> channels)
    {
        try
        {
            if (channels == null)
                return false;
            // Only the ids of channels flagged IsInMyEltaria are posted, so leaving a channel out
            // or unflagging it has the same effect.
            var channelsIds = channels.Where(channelExtended => channelExtended.IsInMyEltaria).Select(channelExtended => channelExtended.Id).ToList();
            // The bool the server returns is not read; success here means only that no exception
            // was thrown.
            await WebApiHttpClient.Instance.PostAsync<bool>("/Channels/SetMyEltaria", channelsIds);
            await ClearChannels();
            return true;
        }
        catch (Exception e)
        {
            AppLogger.Instance.TrackException(e);
            return false;
        }
    }

    /// <summary>
    /// In-memory copy searched by the lookups. Null or empty means "not loaded", which is why
    /// ClearChannels can reset it to an empty list.
    /// </summary>
    private IList<ChannelSdo> _channelsList;

    /// <summary>
    /// Returns the in-memory copy, loading it with insertGlobalChannels set to true when it is
    /// missing. If the load fails, the field becomes null and the next call tries again.
    /// </summary>
    private async Task<IList<ChannelSdo>> GetStatic()
    {
        if (_channelsList == null || !_channelsList.Any())
        {
            var result = await GetStored();
            _channelsList = result?.Channels;
        }

        return _channelsList;
    }

    /// <summary>
    /// Defaults to insertGlobalChannels false, unlike GetStored. A list loaded this way is cached
    /// under its own key and does not replace the in-memory copy.
    /// </summary>
    public async Task<ChannelListResponseSdo> GetAll(bool insertGlobalChannels = false, bool includeNotInAudience = false)
    {
        return await GetStored(insertGlobalChannels, includeNotInAudience);
    }


    /// <summary>
    /// Not cached: each call hits the server, with the display type formatted into the path. Errors
    /// are logged and give null.
    /// </summary>
    public async Task<IList<ChannelSdo>> GetAllForPostEdit(PostDisplayTypeSdo displayTypeSdo, CancellationToken ct)
    {
        try
        {
            ChannelGetAllResponsePcl response = await WebApiHttpClient.Instance.GetAsync<ChannelGetAllResponsePcl>($"/Channels/GetAllForPostSave/{displayTypeSdo}", ct);
            return response?.Channels;
        }
        catch (Exception e)
        {
            AppLogger.Instance.TrackException(e);
        }

        return null;
    }

    /// <summary>
    /// The null check and the filter run on each call, on the in-memory copy.
    /// </summary>
    public async Task<IEnumerable<ChannelSdo>> GetClassicsChannels()
    {
        // Leaves out the news, buzz, MyEltaria and bookmarks channels.
        return (await GetStatic()).Safe().Where(c => !c.IsNewsChannel && !c.IsBuzzChannel && !c.IsMyEltariaChannel && !c.IsMyBookmarksChannel);
    }

    public async Task<ChannelSdo> GetNewsChannel()
    {
        return (await GetStatic()).Safe().FirstOrDefault(c => c.IsNewsChannel);
    }

    public async Task<ChannelSdo> GetMyBookmarksChannel()
    {
        return (await GetStatic()).Safe().FirstOrDefault(c => c.IsMyBookmarksChannel);
    }

    /// <summary>
    /// Searches the in-memory copy first. On a miss it reloads through GetStored, which may return
    /// the cached list rather than a fresh one.
    /// </summary>
    public async Task<ChannelSdo> GetById(Guid channelId)
    {
        var item = (await GetStatic()).Safe().FirstOrDefault(c => c.Id == channelId);
        if (item != null)
        {
            return item;
        }
        var result = await GetStored();
        if (result != null)
        {
            return result.Channels.Safe().FirstOrDefault(c => c.Id == channelId);
        }
        return null;
    }

    public async Task<List<ChannelSdo>> ListByIds(IEnumerable<Guid> channelIdd)
    {
        // Results keep the order of the in-memory list, not the order of channelIdd.
        IEnumerable<ChannelSdo> items = (await GetStatic()).Safe().Where(c => channelIdd.Contains(c.Id));
        if (items is not null)
        {
            return items.ToList();
        }

        var result = await GetStored();
        return result.Channels.Safe().Where(c => channelIdd.Contains(c.Id)).ToList();
    }

    public async Task<ChannelSdo> GetByName(string channelName)
    {
        // Exact, case-sensitive match on Name.
        var item = (await GetStatic()).Safe().FirstOrDefault(c => c.Name == channelName);
        if (item != null)
        {
            return item;
        }
        var result = await GetStored();
        if (result != null)
        {
            return result.Channels.Safe().FirstOrDefault(c => c.Name == channelName);
        }
        return null;
    }

    /// <summary>
    /// Resets the in-memory copy to empty so that GetStatic reloads it.
    /// </summary>
    public Task ClearChannels()
    {
        _channelsList = new List<ChannelSdo>();
        return CacheService.Instance.ClearCacheThatContainsKeys(new List<string>{_allChannelsCacheKey});
    }

    /// <summary>
    /// Wraps GetAllChannelsAsync: exceptions are logged and turned into a null result.
    /// </summary>
    private async Task<ChannelListResponseSdo> GetStored(bool insertGlobalChannels = true, bool includeNotInAudience = false, bool forceRefresh = false)
    {
        try
        {
            var result = await GetAllChannelsAsync(_maxChannelsCount, insertGlobalChannels, includeNotInAudience, CancellationToken.None, forceRefresh);
            if (result != null && insertGlobalChannels)
            {
                // Only a successful load that includes the global channels replaces the in-memory
                // list that all lookups search.
                _channelsList = result.Channels.Safe().ToList();
            }
            return result;
        }
        catch (Exception e)
        {
            AppLogger.Instance.TrackException(e);
        }

        return null;
    }
    
        
    /// <summary>
    /// Cache-first fetch of the channel list. Only a response for which IsSuccess() holds is
    /// stored, and it is kept for CacheDurationInMn.MidDay.
    /// </summary>
    private async Task<ChannelListResponseSdo> GetAllChannelsAsync(int count, bool insertGlobalChannels, bool includeNotInAudience, CancellationToken ct, bool forceRefresh = false)
    {
        // The flags are added as "True"/"False", so each combination has its own entry. For
        // example, GetStored's defaults give a key built from the base key, "True" and "False".
        // Count is not part of the key.
        string cacheKey = CacheService.Instance.ComputeCacheKey(_allChannelsCacheKey, insertGlobalChannels.ToString(), includeNotInAudience.ToString());
        if (!forceRefresh)
        {
            var getAllChannelsResponse = await CacheService.Instance.GetObjectAsync<ChannelListResponseSdo>(cacheKey, nameof(GetAllChannelsAsync));
            if (getAllChannelsResponse != null)
            {
                return getAllChannelsResponse;
            }
        }

        // With the defaults this sends count=400, insertGlobalChannels=True and
        // includeNotInAudience=False.
        var queryParameters = new List<KeyValuePair<string, string>>
        {
            new("count", count.ToString()),
            new("insertGlobalChannels", insertGlobalChannels.ToString()),
            new("includeNotInAudience", includeNotInAudience.ToString()),
        };
        var channelListResp = await WebApiHttpClient.Instance.GetAsync<ChannelListResponseSdo>("/Channels/", ct, queryParameters);
        
        if (channelListResp.IsSuccess())
        {
            await CacheService.Instance.StoreObjectAsync(channelListResp, cacheKey, CacheDurationInMn.MidDay, nameof(GetAllChannelsAsync));
        }
        // A response that failed IsSuccess() is still returned to the caller, just not cached.
        return channelListResp;
    }
    
}
