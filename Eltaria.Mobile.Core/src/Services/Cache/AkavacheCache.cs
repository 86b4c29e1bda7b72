/*
 * Wraps Akavache's static BlobCache stores behind ICachingService. Reads and writes use only the
 * UserAccount store, while the clearing methods act on both LocalMachine and UserAccount. The
 * constructor sets global BlobCache options before any store is used through this class. Read
 * failures come back as null or default values instead of exceptions, and write and clear methods
 * report success as a bool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Akavache;
using Eltaria.Mobile.Common.Services;

namespace Eltaria.Mobile.Core.Services.Cache
{
    internal class AkavacheCache : ICachingService
    {
        public AkavacheCache()
        {
            // Both settings are static on BlobCache, so they apply to every cache user in the
            // process, not just this instance; a second instance sets the same values again.
            BlobCache.ForcedDateTimeKind = DateTimeKind.Utc;
            BlobCache.ApplicationName = "Eltaria";
        }

        /// <summary>
        /// Any exception, whether from a missing key or a failed read, gives null, so callers
        /// cannot tell a cache miss from an error.
        /// </summary>
        public async Task<T> GetObjectAsync<T>(string key,
            [CallerMemberName] string caller = "") where T : class
        {
            try
            {
                return await BlobCache.UserAccount.GetObject<T>(key);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike the getters, this has no try block, so store errors reach the caller; the
        /// DateTimeOffset is reduced to its DateTime part, which has Kind Unspecified.
        /// </summary>
        public async Task<DateTime?> GetObjectCreatedAtAsync<T>(string key)
        {
            var createdAt = await BlobCache.UserAccount.GetObjectCreatedAt<T>(key);
            if (createdAt == null)
                return null;

            return createdAt.Value.DateTime;
        }

        /// <summary>
        /// On failure this returns default(T), not a new T: null for a class, 0 for int, false for
        /// bool.
        /// </summary>
        public async Task<T> GetValueAsync<T>(string key) where T : new()
        {
            try
            {
                return await BlobCache.UserAccount.GetObject<T>(key);
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        public async Task<bool> StoreObjectAsync(object obj, string key, CacheDurationInMn? minutesDuration = null,
            [CallerMemberName] string caller = "", bool ignoreContext = false)
        {
            // A null duration becomes 0, which the int overload treats as no expiry; otherwise the
            // enum's underlying number is used as minutes.
            return await StoreObjectAsync(obj, key, minutesDuration: (int) (minutesDuration?? 0), caller: "StoreObjectAsync");
        }

        public async Task<bool> StoreObjectAsync(object obj, string key, int minutesDuration,
            [CallerMemberName] string caller = "", bool ignoreContext = false)
        {
            try
            {
                // A duration of 0 stores with no expiry; 30 makes the entry expire 30 minutes
                // after insertion.
                if (minutesDuration != 0)
                {
                    await BlobCache.UserAccount.InsertObject(key, obj, TimeSpan.FromMinutes(minutesDuration));
                }
                else
                {
                    await BlobCache.UserAccount.InsertObject(key, obj);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Failures are logged and turned into false rather than rethrown.
                AppLogger.Instance.TrackException(ex);
                return false;
            }
        }

        /// <summary>
        /// Both stores are always tried: a LocalMachine failure does not skip UserAccount, and the
        /// result is true only if both invalidations succeed.
        /// </summary>
        public async Task<bool> ClearCacheAsync(string cacheKey)
        {
            bool localMachineCleared;
            try
            {
                await BlobCache.LocalMachine.Invalidate(cacheKey);
                localMachineCleared = true;
            }
            catch
            {
                localMachineCleared = false;
            }

            try
            {
                await BlobCache.UserAccount.Invalidate(cacheKey);
            }
            catch
            {
                return false;
            }

            return localMachineCleared;
        }

        /// <summary>
        /// Same two-store pattern as ClearCacheAsync, but wiping every entry.
        /// </summary>
        public async Task<bool> ClearAllCachesAsync()
        {
            bool localMachineCleared;
            try
            {
                await BlobCache.LocalMachine.InvalidateAll();
                localMachineCleared = true;
            }
            catch
            {
                localMachineCleared = false;
            }

            try
            {
                await BlobCache.UserAccount.InvalidateAll();
            }
            catch
            {
                return false;
            }

            return localMachineCleared;
        }

        /// <summary>
        /// Vacuum drops expired entries; the result is true only if both stores vacuum without
        /// error.
        /// </summary>
        public async Task<bool> ClearExpiredCachesAsync()
        {
            bool localMachineCleared;
            try
            {
                await BlobCache.LocalMachine.Vacuum();
                localMachineCleared = true;
            }
            catch
            {
                localMachineCleared = false;
            }

            try
            {
                await BlobCache.UserAccount.Vacuum();
            }
            catch
            {
                return false;
            }

            return localMachineCleared;
        }

        /// <summary>
        /// Deletes every entry whose Base64-decoded key contains all of keyParams. An empty list
        /// matches every key, so it clears both stores.
        /// </summary>
        public async Task<bool> ClearCacheThatContainsKeys(List<string> keyParams)
        {
            try
            {
                var keysInLocalMachine = await BlobCache.LocalMachine.GetAllKeys();
                // The keys are copied to a list before the loop invalidates entries.
                var keysToRemoveFromLocalMachine = keysInLocalMachine.ToList();
                foreach (var k in keysToRemoveFromLocalMachine)
                {
                    byte[] data = null;
                    string decodedKey = null;
                    try
                    {
                        // FromBase64String throws on text that is not valid Base64 rather than
                        // returning null, so decodedKey stays null for such keys.
                        data = Convert.FromBase64String(k);
                        if (data != null)
                        {
                            decodedKey = System.Text.Encoding.ASCII.GetString(data);
                        }
                    }
                    catch (Exception)
                    {
                        // ignored
                    }

                    // Keys that cannot be decoded are removed unconditionally, whatever keyParams
                    // holds.
                    if (decodedKey == null)
                    {
                        await BlobCache.LocalMachine.Invalidate(k);
                        continue;
                    }

                    // Matching needs every parameter: with ["user", "42"], a decoded key
                    // "user_42_profile" is removed but "user_7" is kept.
                    if (keyParams.All(decodedKey.Contains))
                    {
                        await BlobCache.LocalMachine.Invalidate(k);
                    }
                }
            }
            catch
            {
                // ignored
            }

            try
            {
                var keysInUserAccount = await BlobCache.UserAccount.GetAllKeys();
                var keysToRemoveFromUserAccount = keysInUserAccount.ToList();
                foreach (var k in keysToRemoveFromUserAccount)
                {
                    byte[] data = null;
                    string decodedKey = null;
                    try
                    {
                        data = Convert.FromBase64String(k);
                        if (data != null)
                        {
                            decodedKey = System.Text.Encoding.ASCII.GetString(data);
                        }
                    }
                    catch (Exception)
                    {
                        // ignored
                    }

                    if (decodedKey == null)
                    {
                        await BlobCache.UserAccount.Invalidate(k);
                        continue;
                    }

                    if (keyParams.All(decodedKey.Contains))
                    {
                        await BlobCache.UserAccount.Invalidate(k);
                    }
                }

                // True means the UserAccount pass finished; the LocalMachine pass may have stopped
                // early.
                return true;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return false;
            }
        }
    }
}
