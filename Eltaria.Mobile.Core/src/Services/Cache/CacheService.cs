/*
 * Gives the app one cache entry point. It is a lazily created singleton that builds a two-level
 * cache: a bounded EltariaMemoryCache as L1 over an AkavacheCache as L2. Reads, stores and clears
 * are forwarded to that cache. Keys are built from a root, a method name, the last company and
 * user ids and any parameters, then Base64-encoded, and EltariaMemoryCache decodes them when
 * clearing by key fragments. Stores are refused while no user profile is loaded unless the caller
 * opts out. A reset path cancels pending tasks, wipes every cache and the temp directory, then
 * reloads the current company and returns to the root page.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Maui.Storage;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Cache;
using Eltaria.Mobile.Core.Resilience;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.Context;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.Services.Ugc;

namespace Eltaria.Mobile.Core.Services.Cache
{
    public class CacheService : ServiceBase, ICachingService
    {
        private static readonly object Instancelock = new object();

        private static CacheService _instance;

        private readonly ICachingService _service;

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists. The
        /// inner test stops two threads that both passed the outer test from building two
        /// instances. The constructor is public, so other instances can still be created alongside
        /// this one.
        /// </summary>
        public static CacheService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new CacheService();
                        }
                    }
                }

                return _instance;
            }
        }

        public CacheService()
        {
            // L1 holds at most 100 objects. The callback returns Hour for every object. So when an
            // L2 hit is copied into L1, its remaining life is measured as L2 creation time plus
            // Hour, whatever duration it was first stored with.
            _service = new L1L2Cache(
                new EltariaMemoryCache(100),
                new AkavacheCache(),
                p => CacheDurationInMn.Hour
            );
        }

        public string ComputeCacheKey(string rootKey, string methodKey, params string[] paramsValues)
        {
            // Parts are joined with no separator. Company and user ids are read from preferences
            // at call time, so a key built before an account switch differs from one built after.
            // Example: root "Posts", method "List", company "7", user "42" and param "3" give
            // "PostsList7423" before encoding. ("ab","c") and ("a","bc") produce the same text.
            var cacheKey = rootKey + methodKey +
                           PreferencesService.Instance.LastCompanyId +
                           PreferencesService.Instance.LastUserId;

            if (paramsValues != null && paramsValues.Any())
            {
                var fullKey = paramsValues.Aggregate(cacheKey, (current, value) => current + value);
                return EncodeKey(fullKey);
            }

            return EncodeKey(cacheKey);
        }

        private string EncodeKey(string key)
        {
            // Base64 of the UTF-8 bytes. EltariaMemoryCache.ClearCacheThatContainsKeys decodes
            // these bytes as ASCII, so any non-ASCII character in a key part reads back as '?'
            // there.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(key));
        }

        public Task<bool> ClearAllCachesAsync()
        {
            AppLogger.Instance.DebugLog("All caches cleared");
            return _service.ClearAllCachesAsync();
        }

        public Task<bool> ClearCacheThatContainsKeys(List<string> keyParams)
        {
            return _service.ClearCacheThatContainsKeys(keyParams);
        }

        public Task<bool> ClearCacheAsync(string cacheKey)
        {
            return _service.ClearCacheAsync(cacheKey);
        }

        public Task<bool> ClearExpiredCachesAsync()
        {
            return _service.ClearExpiredCachesAsync();
        }

        public async Task<T> GetObjectAsync<T>(string key, [CallerMemberName] string caller = "") where T : class
        {
            return await _service.GetObjectAsync<T>(key, caller);
        }

        public Task<DateTime?> GetObjectCreatedAtAsync<T>(string key)
        {
            return _service.GetObjectCreatedAtAsync<T>(key);
        }

        public Task<T> GetValueAsync<T>(string key) where T : new()
        {
            return _service.GetValueAsync<T>(key);
        }

        public Task<bool> StoreObjectAsync(
            object obj,
            string key,
            CacheDurationInMn? minutesDuration = default,
            [CallerMemberName] string caller = "",
            bool ignoreContext = false)
        {
            // With no current profile, nothing is stored and false is returned. ignoreContext is
            // checked only here and is not passed on to the inner cache.
            if (EltariaApp.Instance.CurrentUserProfile == null && !ignoreContext)
            {
                return Task.FromResult(false);
            }

            return _service.StoreObjectAsync(obj, key, minutesDuration, caller);
        }

        public Task<bool> StoreObjectAsync(
            object obj,
            string key,
            int minutesDuration,
            [CallerMemberName] string caller = "",
            bool ignoreContext = false)
        {
            if (EltariaApp.Instance.CurrentUserProfile == null && !ignoreContext)
            {
                return Task.FromResult(false);
            }

            return _service.StoreObjectAsync(obj, key, minutesDuration, caller);
        }

        public async Task DoClearCacheAndResetApp()
        {
            try
            {
                // Each step awaits the one before it. The first step that throws skips all the
                // rest, including the company reload and navigation.
                await TaskDispatcher.Instance.CancelAll();
                await ClearAllCachesAsync();
                await ChatService.Instance.ClearMessagesCache();
                await XService.Instance.UploadClient.ClearFailedDocumentFolderDatasFromCache();
                await XService.Instance.ImageCacheClient.ClearCache();
                ClearFileSystemCacheDirectory();

                // The company is reloaded as the same current company. Only if that succeeds is
                // UGC creation cancelled, the root page shown and the refresh, company-changed and
                // expire-cache messages published. A false result leaves the caches empty with no
                // navigation.
                var switchSucceeded =
                    await UserContextService.Instance.ChangeCompany(EltariaApp.Instance.CurrentCompany);
                if (switchSucceeded)
                {
                    if (UgcService.Instance.UgcCreationCancellationTokenSource != null)
                    {
                        UgcService.Instance.UgcCreationCancellationTokenSource.Cancel();
                    }

                    EltariaApp.Instance.CompanyHasJustChanged = true;
                    await RootNavigationHelper.GoToRoot();
                    EltariaMvxMessenger.Instance.Publish(new MvxMsgRefreshData(this, ViewLocation.AppMenu));
                    EltariaMvxMessenger.Instance.Publish(new CompanyChangedMessage(this));
                    EltariaMvxMessenger.Instance.Publish(new ExpireCacheMessage(this));
                }
            }
            catch (Exception painEx)
            {
                // A failure in any step above is shown as an error toast and tracked with its API
                // error code. The ClearCache event is tracked after the catch either way.
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error,
                    EltariaApiErrorCodeHelper.GetApiErrorCode(painEx));

                AppLogger.Instance.TrackException(painEx, new Dictionary<string, string>
                {
                    {"Error", EltariaApiErrorCodeHelper.GetApiErrorCode(painEx).ToString()}
                });
            }

            AppLogger.Instance.TrackEvent("ClearCache");
        }

        private void ClearFileSystemCacheDirectory()
        {
            try
            {
                // Only files directly inside the cache directory are deleted, because
                // Directory.GetFiles without a search option does not look into subfolders. The
                // try wraps the whole loop, so one failing delete stops the remaining deletes and
                // is only logged.
                var cacheDirectory = FileSystem.CacheDirectory;
                var directoryContent = Directory.GetFiles(cacheDirectory);
                foreach (var filePath in directoryContent)
                {
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }
    }
}
