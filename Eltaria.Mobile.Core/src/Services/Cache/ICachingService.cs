/*
 * Contract for a key-based cache of objects and values, with durations given in minutes and
 * removal by key, by key fragments, by expiry, or wholesale.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.Cache
{
    public interface ICachingService
    {
        /// <summary>
        /// The caller argument is filled in by the compiler with the calling member's name through
        /// CallerMemberName, unless passed explicitly.
        /// </summary>
        Task<T> GetObjectAsync<T>(string key, [CallerMemberName] string caller = "")
            where T : class;

        Task<DateTime?> GetObjectCreatedAtAsync<T>(string key);

        Task<T> GetValueAsync<T>(string key)
            where T : new();

        Task<bool> StoreObjectAsync(object obj, string key, CacheDurationInMn? minutesDuration = null, [CallerMemberName] string caller = "", bool ignoreContext = false);

        Task<bool> StoreObjectAsync(object obj, string key, int minutesDuration, [CallerMemberName] string caller = "", bool ignoreContext = false);

        Task<bool> ClearCacheAsync(string cacheKey);

        Task<bool> ClearAllCachesAsync();

        Task<bool> ClearExpiredCachesAsync();

        Task<bool> ClearCacheThatContainsKeys(List<string> keyParams);
    }
}
