/*
 * Contract for Instagram sharing: saving an image with text and opening Instagram, sharing a local
 * video, and checking whether it is installed.
 */
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.CrossPlugins.ExternalShare
{
    public interface IInstagramClient
    {
        Task<bool> SaveAndOpenInstagram(string imageUrl, string contentText);

        Task<bool> IsInstalled();
        Task ShareVideo(string videoPath);
    }
}
