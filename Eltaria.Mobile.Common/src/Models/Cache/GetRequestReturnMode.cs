/*
 * Options for serving a get request from cache, the API, or combinations of both.
 */
namespace Eltaria.Mobile.Common.Models.Cache
{
    public enum GetRequestReturnMode
    {
        CacheOnly,
        ApiOnly,
        Both,
        CacheThenAPI,
        LazyCache
    }
}
