/*
 * Serves the category list, looked up by id or name or returned whole, through synchronous methods
 * that each run RetrieveAll on the thread pool and block on its result. RetrieveAll reads the
 * cached response unless forceRefresh is set, and otherwise calls "/Category/GetAllLight" and
 * caches any non-null response for CacheDurationInMn.MidDay. Any exception is logged and turns
 * into null.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Category;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Cache;


namespace Eltaria.Mobile.Core.Services.Categories;

public class CategoryService
{
    private const string RootCacheKey = "Categories";

    #region singleton
    private static CategoryService _instance;
    private static readonly object Instancelock = new object();

    public static CategoryService Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (Instancelock)
                {
                    if (_instance == null)
                    {
                        _instance = new CategoryService();
                    }
                }
            }
            return _instance;
        }
    }

    #endregion

    public CategoryLightSdo Get(Guid id)
    {
        // Task.Run keeps RetrieveAll's awaits off the caller's synchronization context, which
        // blocking on Result would otherwise hold; lookups by id or name never force a refresh.
        return Task.Run(() =>
        {
            return  RetrieveAll(false);

        }).Result.Safe().FirstOrDefault(c=>c.Id==id);
    }
    
    public CategoryLightSdo Get(string name)
    {
        // Name matching uses ==, an ordinal, case-sensitive comparison, and the first match wins
        // when names repeat.
        return Task.Run(() =>
        {
            return RetrieveAll(false);

        }).Result.Safe().FirstOrDefault(c => c.Name == name);
    }
    
    public List<CategoryLightSdo> GetAll(bool forceRefresh=false)
    {
        return Task.Run(() =>
        {
            return RetrieveAll(forceRefresh);

        }).Result.Safe();
    }
    
    private async Task<List<CategoryLightSdo>> RetrieveAll(bool forceRefresh)
    {
        try
        {
            // This resolves to the private GetAll overload taking a CancellationToken, not the
            // public one, so no request can be cancelled from here.
            var categoriesApi = await GetAll(CancellationToken.None, forceRefresh);

            if (categoriesApi?.Categories == null)
            {
                return null;
            }

            return categoriesApi.Categories.ToList();
        }
        catch (Exception e)
        {
            AppLogger.Instance.TrackException(e);
            return null;
        }
    }


    private async Task<CategoryGetAllLightResponsePcl> GetAll(CancellationToken ct,bool forceRefresh=false)
    {
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "GetAll");

        if (!forceRefresh)
        {

            var cacheValue = await CacheService.Instance.GetObjectAsync<CategoryGetAllLightResponsePcl>(cacheKey, "GetAll");


            if (cacheValue != null)
            {
                return cacheValue;
            }
        }

        var retval = await WebApiHttpClient.Instance.GetAsync<CategoryGetAllLightResponsePcl>("/Category/GetAllLight", ct);

        if (retval != null)
        {
            await CacheService.Instance.StoreObjectAsync(retval, cacheKey, CacheDurationInMn.MidDay, "GetAll");
        }

        return retval;
    }


}
