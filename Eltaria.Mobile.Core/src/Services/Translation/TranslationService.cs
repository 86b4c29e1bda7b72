/*
 * Fetches the translated or original version of a post, or of its blocks, for the four public
 * methods, which all follow one pattern. Unless forceRefresh is set, TranslationCacheService is
 * tried first and a non-null hit is returned at once. Otherwise the web API route is called, and
 * only a non-null response with Success set is cached and returned. Every exception, including
 * cancellation through ct, is logged and turned into null, so callers cannot tell a failed call
 * from an unsuccessful response.
 */
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Client.Clients;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Translation;
using System;
using Eltaria.Mobile.Core.Services.Cache;
using System.Threading.Tasks;
using Eltaria.Mobile.Common.Extensions;
using System.Threading;

namespace Eltaria.Mobile.Core.Services.Translation
{
    internal class TranslationService : ServiceBase
    {
        static readonly object Instancelock = new object();
        private static TranslationService _instance;
        /// <summary>
        /// Lazily created shared instance; the lock is taken only while no instance exists yet, and
        /// the second check stops a duplicate.
        /// </summary>
        public static TranslationService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new TranslationService();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// With forceRefresh false and the post already cached, the web API is not called and ct
        /// goes unused.
        /// </summary>
        public async Task<TranslatedPostPcl> TranslatePost(CancellationToken ct, Guid postId, bool forceRefresh = false)
        {
            try
            {
                if (!forceRefresh)
                {
                    TranslatedPostPcl result = await TranslationCacheService.Instance.LoadTranslatedPost(postId);
                    if (result != null)
                    {
                        return result;
                    }
                }

                // ct is passed only to the HTTP call; the cache reads and writes run without it.
                TranslatedPostPcl response = await WebApiHttpClient.Instance.GetAsync<TranslatedPostPcl>($"Translation/Post/{postId}", ct);
                // An unsuccessful response is neither cached nor returned, so the next call goes
                // to the API again.
                if (response == null || !response.Success)
                {
                    return null;
                }

                // The response is cached before it is returned; if storing throws, the catch
                // returns null even though the API call succeeded.
                await TranslationCacheService.Instance.StoreTranslatedPost(response);
                return response;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException("Error - TranslatePost", ex);
                return null;
            }
        }

        public async Task<TranslatedPostPcl> SeeOriginalPost(CancellationToken ct, Guid postId, bool forceRefresh = false)
        {
            try
            {
                if (!forceRefresh)
                {
                    TranslatedPostPcl result = await TranslationCacheService.Instance.LoadOriginalPost(postId);
                    if (result != null)
                    {
                        return result;
                    }
                }

                // The original version uses the same post route with an Original suffix and is
                // cached under its own key.
                TranslatedPostPcl response = await WebApiHttpClient.Instance.GetAsync<TranslatedPostPcl>($"Translation/Post/{postId}/Original", ct);
                if (response == null || !response.Success)
                {
                    return null;
                }

                await TranslationCacheService.Instance.StoreOriginalPost(response);
                return response;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException("Error - SeeOriginalPost", ex);
                return null;
            }
        }

        public async Task<TranslatedPostBlocksPcl> SeeOriginalPostBlocks(CancellationToken ct, Guid postId, bool forceRefresh = false)
        {
            try
            {
                if (!forceRefresh)
                {
                    TranslatedPostBlocksPcl result = await TranslationCacheService.Instance.LoadOriginalBlocks(postId);
                    if (result != null)
                    {
                        return result;
                    }
                }

                // Block routes sit under PostBlocks, apart from the whole-post routes.
                TranslatedPostBlocksPcl response = await WebApiHttpClient.Instance.GetAsync<TranslatedPostBlocksPcl>($"Translation/PostBlocks/{postId}/Original", ct);
                if (response == null || !response.Success)
                {
                    return null;
                }

                // The cache key comes from the postId argument, not from the response.
                await TranslationCacheService.Instance.StoreOriginalBlocks(response, postId);
                return response;
            }
            catch (Exception ex)
            {
                // The logged label differs from the method name, which matters when searching
                // logs.
                AppLogger.Instance.TrackException("Error - SeeOriginalBlocks", ex);
                return null;
            }
        }

        public async Task<TranslatedPostBlocksPcl> TranslateBlocks(CancellationToken ct, Guid postId, bool forceRefresh = false)
        {
            try
            {
                if (!forceRefresh)
                {
                    TranslatedPostBlocksPcl result = await TranslationCacheService.Instance.LoadTranslatedBlocks(postId);
                    if (result != null)
                    {
                        return result;
                    }
                }

                // Same pattern as SeeOriginalPostBlocks, but it reads and writes the translated
                // blocks entry.
                TranslatedPostBlocksPcl response = await WebApiHttpClient.Instance.GetAsync<TranslatedPostBlocksPcl>($"Translation/PostBlocks/{postId}", ct);
                if (response == null || !response.Success)
                {
                    return null;
                }

                await TranslationCacheService.Instance.StoreTranslatedBlocks(response, postId);
                return response;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException("Error - TranslateBlocks", ex);
                return null;
            }
        }
    }
}
