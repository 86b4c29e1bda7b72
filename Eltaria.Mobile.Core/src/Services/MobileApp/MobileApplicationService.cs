/*
 * Handles app-level concerns. It switches to a new app by running cleanup and navigation together,
 * and checks the current version with a one-hour cache. It loads the app config cache first,
 * falling back to an empty config. It also keeps redirect infos in the cache for a day. The
 * version check lets exceptions propagate; the config and redirect methods log them through
 * AppLogger instead. All keys share the "MobileApplicationService" root.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.MobileApp;
using MvvmCross.Navigation;
using Eltaria.DataObject.Mobile;
using Eltaria.DataObject.WebAPI.ApiResponses.MobileApp;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.AppIntegrity;

namespace Eltaria.Mobile.Core.Services.MobileApp
{
    public class MobileApplicationService : ServiceBase
    {
        #region Variables

        #region Keys
        private const string RootCacheKey = "MobileApplicationService";
        /// <summary>
        /// Computed once when the singleton is created, so CacheService.Instance must already be
        /// usable at that point.
        /// </summary>
        private readonly string _redirectToMobileAppCacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "RedirectToMobileAppCacheKey");
        #endregion

        #region Singleton
        // ReSharper disable once InconsistentNaming
        private static readonly object Instancelock = new object();
        private static MobileApplicationService _instance;
        #endregion

        #endregion

        #region Initializers

        /// <summary>
        /// Return MobileApplicationService instance created.
        /// </summary>
        public static MobileApplicationService Instance
        {
            get
            {
                if (_instance == null)
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new MobileApplicationService();
                    }

                return _instance;
            }
        }

        #endregion

        #region Methods

        #region Public
        public async Task ManageNewAppRedirection(string newAppUrl)
        {
            // Both tasks start when the list is built and run concurrently, neither waiting for
            // the other; awaiting WhenAll rethrows if either fails.
            await Task.WhenAll(new List<Task>()
            {
                CoreCleaner.Cleanup(true, true),
                NavigationService.Instance.Navigate<RedirectingNewAppViewModel, RedirectingNewAppViewModel.Navigation>(new RedirectingNewAppViewModel.Navigation(newAppUrl)),
            });
        }
        public async Task<MobileAppUpdateVersionResponse> CheckCurrentVersionAsync(bool forceRefresh, System.Threading.CancellationToken ct)
        {
            var key = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(CheckCurrentVersionAsync));
            if (!forceRefresh)
            {
                var response = await CacheService.Instance.GetObjectAsync<MobileAppUpdateVersionResponse>(key, nameof(CheckCurrentVersionAsync));
                if (response != null)
                    return response;
            }

            var mobileAppUpdateVersionResponse = await WebApiHttpClient.Instance.GetAsync<MobileAppUpdateVersionResponse>("/mobiles/checkcurrentversion", ct);
            // Only a non-null, successful response is cached, for one hour; anything else is
            // returned uncached.
            if (mobileAppUpdateVersionResponse != null && mobileAppUpdateVersionResponse.Success)
                await CacheService.Instance.StoreObjectAsync(mobileAppUpdateVersionResponse, key, CacheDurationInMn.Hour, nameof(CheckCurrentVersionAsync));

            return mobileAppUpdateVersionResponse;
        }

        /// <summary>
        /// Any returnMode other than CacheThenAPI skips the cache read, but a successful fetch is
        /// still stored.
        /// </summary>
        public async Task<MobileAppConfigSdo> GetAppConfigAsync(GetRequestReturnMode returnMode = GetRequestReturnMode.CacheThenAPI)
        {
            var key = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(GetAppConfigAsync));
            // A failing cache read is logged and falls through to the API, not surfaced to the
            // caller.
            try
            {
                if (returnMode == GetRequestReturnMode.CacheThenAPI)
                {
                    // Brut: Return cached result from disk cache
                    var response = await CacheService.Instance.GetObjectAsync<MobileAppConfigSdo>(key, nameof(GetAppConfigAsync));
                    if (response != null)
                        return response;
                }
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }

            try
            {
                // CancellationToken.None: this fetch cannot be cancelled by the caller.
                var mobileAppConfig = await WebApiHttpClient.Instance.GetAsync<MobileAppConfigResponsePcl>("/mobiles/config", System.Threading.CancellationToken.None);
                var config = mobileAppConfig?.Config;
                // Only the Config part is cached, which matches the type read back from the cache
                // above.
                if (mobileAppConfig is { Success: true } && config != null)
                {
                    await CacheService.Instance.StoreObjectAsync(mobileAppConfig.Config, key, CacheDurationInMn.Hour, nameof(GetAppConfigAsync));
                    return config;
                }

                // A failed or config-less response yields a new default config, so callers never
                // get null from this method.
                return new MobileAppConfigSdo();
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
                return new MobileAppConfigSdo();
            }
        }

        /// <summary>
        /// A null argument removes the stored infos; otherwise they are stored for one day. The try
        /// only covers exceptions thrown while creating the task; faults inside the returned task
        /// reach whoever awaits it.
        /// </summary>
        public Task SetRedirectInfos(RedirectToMobileAppInfosSdo redirectToMobileApp)
        {
            try
            {
                if (redirectToMobileApp == null)
                    return CacheService.Instance.ClearCacheAsync(_redirectToMobileAppCacheKey);
                return CacheService.Instance.StoreObjectAsync(redirectToMobileApp, _redirectToMobileAppCacheKey, CacheDurationInMn.Day, nameof(SetRedirectInfos));
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
                return Task.CompletedTask;
            }
        }
        public Task<RedirectToMobileAppInfosSdo> GetRedirectInfos()
        {
            try
            {
                // The cache task is returned unawaited, so the catch only sees exceptions thrown
                // synchronously by GetObjectAsync.
                return CacheService.Instance.GetObjectAsync<RedirectToMobileAppInfosSdo>(_redirectToMobileAppCacheKey, nameof(GetRedirectInfos));
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
                return null;
            }
        }
        #endregion

        #region Private

        #endregion

        #endregion
    }
}
