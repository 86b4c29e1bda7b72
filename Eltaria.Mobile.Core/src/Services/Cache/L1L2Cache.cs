/*
 * Joins two caches into one: the first level is checked before the second. Stores and clears go to
 * both levels, L1 first, and return the L2 result. A read that misses L1 but hits L2 is copied
 * back into L1 for the time the L2 entry has left. That time is worked out from the L2 creation
 * time plus a duration from the callback given at construction.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.Cache
{
    internal class L1L2Cache : ICachingService
    {
        /// <summary>
        /// Gives the lifetime to assume for an object when working out how long its L2 copy has
        /// left. It receives only the object, not the key or the duration the object was stored
        /// with.
        /// </summary>
        public delegate CacheDurationInMn CacheDurationComputerDelegate(object obj);

        private readonly CacheDurationComputerDelegate _cacheDurationCallback;
        private readonly ICachingService _l1;
        private readonly ICachingService _l2;

        public L1L2Cache(ICachingService l1, ICachingService l2, CacheDurationComputerDelegate cacheDurationCallback)
        {
            _l1 = l1;
            _l2 = l2;
            _cacheDurationCallback = cacheDurationCallback;
        }

        /// <summary>
        /// An L2 hit is copied into L1 for the whole minutes left before the L2 entry would expire,
        /// so both levels age out together. With less than a minute left it is not copied.
        /// </summary>
        public async Task<T> GetObjectAsync<T>(string key, [CallerMemberName] string caller = "") where T : class
        {
            var cachedObject = await _l1.GetObjectAsync<T>(key);
            if (cachedObject != null)
            {
                return cachedObject;
            }

            cachedObject = await _l2.GetObjectAsync<T>(key);
            if (cachedObject == null)
            {
                return null;
            }

            var timeSpanToL2Expiration = await ComputeTimeSpanToL2Expiration<T>(key, cachedObject);
            var minutesToL2Expiration = (int)timeSpanToL2Expiration.TotalMinutes;
            if (minutesToL2Expiration > 0)
            {
                await _l1.StoreObjectAsync(cachedObject, key, minutesToL2Expiration);
            }

            return cachedObject;
        }

        /// <summary>
        /// L1 wins when it has an entry. After an L2 hit is copied into L1, the L1 entry carries
        /// the copy time as its creation date, not the L2 time.
        /// </summary>
        public async Task<DateTime?> GetObjectCreatedAtAsync<T>(string key)
        {
            var l1Date = await _l1.GetObjectCreatedAtAsync<T>(key);
            return l1Date ?? await _l2.GetObjectCreatedAtAsync<T>(key);
        }

        public async Task<T> GetValueAsync<T>(string key) where T : new()
        {
            try
            {
                // Any exception from L1, including a failed cast, falls through to L2, and so does a
                // null or default value.
                var value = await _l1.GetValueAsync<T>(key);
                if (!System.Collections.Generic.EqualityComparer<T>.Default.Equals(value, default) && value != null)
                {
                    return value;
                }
            }
            catch
            {
                // ignored
            }

            return await _l2.GetValueAsync<T>(key);
        }

        public async Task<bool> StoreObjectAsync(
            object obj,
            string key,
            CacheDurationInMn? minutesDuration = default,
            [CallerMemberName] string caller = "",
            bool ignoreContext = false)
        {
            // A null duration becomes 0, which EltariaMemoryCache treats as no expiry.
            var duration = minutesDuration.HasValue
                ? (int)minutesDuration.Value
                : 0; //0 means infinite

            return await StoreObjectAsync(obj, key, duration, caller);
        }

        public async Task<bool> StoreObjectAsync(
            object obj,
            string key,
            int minutesDuration = 0,
            [CallerMemberName] string caller = "",
            bool ignoreContext = false)
        {
            // L1's result is discarded. If the L1 store fails, the value is still stored in L2,
            // and the call reports only the L2 outcome.
            await _l1.StoreObjectAsync(obj, key, minutesDuration);
            return await _l2.StoreObjectAsync(obj, key, minutesDuration);
        }

        public async Task<bool> ClearCacheAsync(string cacheKey)
        {
            // Both levels are cleared, so an L1 copy cannot outlive the L2 entry it came from.
            // Only the L2 result is returned.
            await _l1.ClearCacheAsync(cacheKey);
            return await _l2.ClearCacheAsync(cacheKey);
        }

        public async Task<bool> ClearAllCachesAsync()
        {
            await _l1.ClearAllCachesAsync();
            return await _l2.ClearAllCachesAsync();
        }

        public async Task<bool> ClearCacheThatContainsKeys(System.Collections.Generic.List<string> keyParams)
        {
            await _l1.ClearCacheThatContainsKeys(keyParams);
            return await _l2.ClearCacheThatContainsKeys(keyParams);
        }

        public async Task<bool> ClearExpiredCachesAsync()
        {
            await _l1.ClearExpiredCachesAsync();
            return await _l2.ClearExpiredCachesAsync();
        }

        private async Task<TimeSpan> ComputeTimeSpanToL2Expiration<T>(string key, object cachedObject)
        {
            var utcNowDate = DateTime.UtcNow;
            var l2Date = await _l2.GetObjectCreatedAtAsync<T>(key);

            //Does not rely on creation date
            if (!l2Date.HasValue || l2Date >= utcNowDate)
            {
                // A missing creation date, or one at or after now, gives zero, so the caller
                // returns the L2 hit without copying it into L1.
                return TimeSpan.Zero;
            }

            try
            {
                var l2ExpirationDate = l2Date.Value;
                // Example: an entry created 20 minutes ago, with a callback that returns a
                // 60-minute duration, gives 40 minutes left. Past that span the result is
                // negative, and the caller skips the copy. A callback that throws also gives zero.
                var cacheDuration = _cacheDurationCallback.Invoke(cachedObject);
                l2ExpirationDate = l2ExpirationDate.AddMinutes((int)cacheDuration);
                return l2ExpirationDate.Subtract(utcNowDate);
            }
            catch (Exception)
            {
                return TimeSpan.Zero;
            }
        }
    }
}
