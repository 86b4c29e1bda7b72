/*
 * Async contract to share a post preview on WeChat Moments and to check that WeChat is installed.
 */
using System.Threading.Tasks;
using Eltaria.Mobile.Common.Models.Share;

namespace Eltaria.Mobile.Core.CrossPlugins.ExternalShare
{
    public interface IWechatClient
    {
        Task<bool> ShareOnMoments(PostSharePreview preview, string socFmUrl);
        Task<bool> IsInstalled();
    }
}
