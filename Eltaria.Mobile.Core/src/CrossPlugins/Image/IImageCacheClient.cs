/*
 * Contract with one asynchronous operation that clears the image cache.
 */
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.CrossPlugins.Image
{
    public interface IImageCacheClient
    {
        Task ClearCache();
    }
}
