/*
 * Contract for sharing a URL through Xing, completing asynchronously.
 */
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.CrossPlugins.ExternalShare
{
    public interface IXingShareClient
    {
        Task Share(string url);
    }
}
