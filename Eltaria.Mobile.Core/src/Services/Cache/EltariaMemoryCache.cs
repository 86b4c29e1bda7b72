/*
 * Keeps cached objects in process memory, each with its own expiry, under a cap on the number of
 * entries. A concurrent dictionary holds each entry with its creation and expiration times. A
 * separate list orders keys from least to most recently used, and each successful read or store
 * moves its key to the end. When a store pushes the count over the cap, expired entries are purged
 * first; if the count is still over, the least recently used key is dropped. Expired entries are
 * noticed only when a read hits one or during that purge.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;

namespace Eltaria.Mobile.Core.Services.Cache
{
    internal class EltariaMemoryCache : ICachingService
    {
        private readonly int _maxObjects;

        /// <summary>
        /// Index 0 is the least recently used key and the end is the most recent. It is a plain
        /// List, not a concurrent collection, and ClearExpiredCachesAsync replaces it with a new
        /// list.
        /// </summary>
        private IList<string> _lruKeys;

        /// <summary>
        /// ClearExpiredCachesAsync reassigns this field with a rebuilt dictionary instead of
        /// editing it in place.
        /// </summary>
        private ConcurrentDictionary<string, Item> _storage;

        public EltariaMemoryCache(int maxObjects)
        {
            _storage = new ConcurrentDictionary<string, Item>();
            _lruKeys = new List<string>();
            // Both fields are created before this check, but a limit of 0 or less still throws, so
            // no instance is returned.
            if (maxObjects <= 0)
            {
                throw new Exception("You need to provide a limit greater than 0");
            }

            _maxObjects = maxObjects;
        }

        public async Task<T> GetObjectAsync<T>(string key, [CallerMemberName] string caller = "") where T : class
        {
            Item item;
            if (!_storage.TryGetValue(key, out item))
            {
                return null;
            }

            // An expired hit purges every expired entry, not just this one, and is reported as a
            // miss.
            if (item.ExpirationDate < DateTime.UtcNow)
            {
                await ClearExpiredCachesAsync();
                return null;
            }

            try
            {
                _lruKeys.Remove(key);
                _lruKeys.Add(key);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            // 'as T' gives null when the stored object is of another type, so a type mismatch
            // looks the same as a miss.
            return item.Entry as T;
        }

        public Task<DateTime?> GetObjectCreatedAtAsync<T>(string key)
        {
            if (!_storage.ContainsKey(key))
            {
                return Task.FromResult<DateTime?>(null);
            }
            // Expiry is not checked, so an expired entry that has not been purged yet still
            // reports its creation time. The stored time comes from UtcNow, so ToUniversalTime
            // returns it unchanged.
            return Task.FromResult<DateTime?>(_storage[key].CreationDate.ToUniversalTime());
        }

        public async Task<T> GetValueAsync<T>(string key) where T : new()
        {
            Item item;
            if (!_storage.TryGetValue(key, out item))
            {
                return default(T);
            }

            if (item.ExpirationDate < DateTime.UtcNow)
            {
                await ClearExpiredCachesAsync();
                return default(T);
            }

            _lruKeys.Remove(key);
            _lruKeys.Add(key);
            // This is a direct cast. A stored object of another type throws InvalidCastException,
            // which L1L2Cache.GetValueAsync catches before asking L2 instead.
            return (T) item.Entry;
        }

        public async Task<bool> StoreObjectAsync(
            object obj,
            string key,
            CacheDurationInMn? minutesDuration = default,
            [CallerMemberName] string caller = "",
            bool ignoreContext = false)
        {
            return await StoreObjectAsync(
                obj,
                key,
                minutesDuration.HasValue
                    ? (int) minutesDuration.Value
                    : 0 //0 means infinite
            );
        }

        public async Task<bool> StoreObjectAsync(
            object obj,
            string key,
            int minutesDuration,
            [CallerMemberName] string caller = "",
            bool ignoreContext = false)
        {
            try
            {
                if (_lruKeys == null)
                {
                    return false;
                }

                var utcNow = DateTime.UtcNow;

                // A duration of 0 gives DateTime.MaxValue, so the entry never expires. A negative
                // count gives a time in the past: the entry is stored, but the next read finds it
                // expired.
                var expirationDate = minutesDuration == 0
                    ? DateTime.MaxValue
                    : utcNow.AddMinutes(minutesDuration);

                var item = new Item
                {
                    ExpirationDate = expirationDate,
                    CreationDate = utcNow,
                    Entry = obj
                };

                Item actualItem;

                try
                {
                    // Storing an existing key moves it to the end of the list and replaces its
                    // entry, so the count does not grow.
                    if (_lruKeys.Contains(key))
                    {
                        _lruKeys.Remove(key);
                    }

                    _lruKeys.Add(key);

                    _storage.TryRemove(key, out actualItem);
                    _storage.TryAdd(key, item);

                }
                catch (Exception ex)
                {
                    AppLogger.Instance.TrackException(ex);
                }

                // Each store adds at most one key, so dropping one entry brings the count back to
                // the cap. Example with a cap of 100: storing a 101st distinct key first purges
                // expired entries. If all 101 entries are still live, the key at index 0 is
                // dropped.
                if (_lruKeys.Count > _maxObjects)
                {
                    await ClearExpiredCachesAsync();
                }

                if (_lruKeys.Count > _maxObjects)
                {
                    var firstKey = _lruKeys.First();
                    if (_lruKeys.Any())
                    {
                        _lruKeys.RemoveAt(0);
                    }

                    _storage.TryRemove(firstKey, out actualItem);
                }

                // true is returned even if the update inside the inner try failed and was only
                // logged.
                return true;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return false;
            }
        }

        public Task<bool> ClearCacheAsync(string cacheKey)
        {
            try
            {
                if (_lruKeys.Contains(cacheKey))
                {
                    _lruKeys.Remove(cacheKey);
                }

                Item actualItem;
                _storage.TryRemove(cacheKey, out actualItem);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            return Task.FromResult(true);
        }

        public Task<bool> ClearAllCachesAsync()
        {
            _lruKeys.Clear();
            _storage.Clear();
            return Task.FromResult(true);
        }

        /// <summary>
        /// Removes every key whose decoded text contains all of the fragments in keyParams. An
        /// empty keyParams matches every key, because All is true for an empty list. A key that is
        /// not valid Base64 is compared as it is stored.
        /// </summary>
        public Task<bool> ClearCacheThatContainsKeys(List<string> keyParams)
        {
            if (_lruKeys == null)
            {
                return Task.FromResult(false);
            }

            try
            {
                Item actualItem;
                foreach (var lruKey in _lruKeys.ToList()
                ) //.ToList() to avoid "Collection was modified; enumeration operation may not execute."
                {
                    string decodedKey = lruKey;
                    try
                    {
                        if (lruKey == null)
                        {
                            _lruKeys.Remove(lruKey);
                            continue;
                        }
                        // Keys built by CacheService.ComputeCacheKey are Base64 of UTF-8 but are
                        // decoded here as ASCII, so only plain-ASCII fragments match reliably.
                        // Example: the fragments "Posts" and "42" match a key built from
                        // "PostsList7423".
                        byte[] base64EncodedBytes = System.Convert.FromBase64String(lruKey);
                        decodedKey = System.Text.Encoding.ASCII.GetString(base64EncodedBytes);
                    }
                    catch (System.FormatException)
                    {
                        //do nothing here
                    }

                    if (decodedKey != null)
                    {
                        if (keyParams.All(k => decodedKey.Contains(k)))
                        {
                            _lruKeys.Remove(lruKey);
                            _storage.TryRemove(lruKey, out actualItem);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(FormatException))
                {
                    AppLogger.Instance.TrackException(ex);
                }
            }

            return Task.FromResult(true);
        }

        public Task<bool> ClearExpiredCachesAsync()
        {
            try
            {
                var utcNow = DateTime.UtcNow;

                // Only entries whose expiry is still in the future are kept. The dictionary is
                // rebuilt and swapped in, and the key list is cut down to the surviving keys.
                // Intersect keeps the list's own order, so recency order is preserved, and it
                // drops duplicate keys.
                var validDictionary = _storage
                    .Safe()
                    .Where(kvp => kvp.Value.ExpirationDate > utcNow)
                    .ToDictionary(
                        kvp => kvp.Key,
                        kvp => kvp.Value
                    );

                _storage = new ConcurrentDictionary<string, Item>(validDictionary);

                _lruKeys = _lruKeys.ToList().Intersect(_storage.Keys.ToList()).ToList();
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            return Task.FromResult(true);
        }

        private struct Item
        {
            public DateTime ExpirationDate { get; set; }

            public DateTime CreationDate { get; set; }

            public object Entry { get; set; }

            public int EntrySize { get; set; }
        }
    }
}
