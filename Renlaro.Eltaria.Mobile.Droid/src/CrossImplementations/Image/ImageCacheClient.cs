using System.Threading.Tasks;
using Android.App;
using Bumptech.Glide;
using Eltaria.Mobile.Core.CrossPlugins.Image;
using Xamarin.Essentials;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Image
{
    /// <summary>
    /// Empties Glide's caches, the images the app loaded: its memory cache on the main thread and
    /// its disk cache off it, as Glide requires.
    /// </summary>
    public class ImageCacheClient : IImageCacheClient
    {
        public async Task ClearCache()
        {
            var glide = Glide.Get(Application.Context);
            var uiContext = await MainThread.GetMainThreadSynchronizationContextAsync();
            uiContext.Send(_ => glide.ClearMemory(), null);
            await Task.Run(glide.ClearDiskCache);
        }
    }
}
