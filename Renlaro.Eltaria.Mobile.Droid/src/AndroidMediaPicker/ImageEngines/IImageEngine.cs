/*
 * Contract for loading picker media into ImageView targets. It covers square thumbnails with a
 * placeholder from a Uri or a url string, full images with separate width and height hints, GIF
 * variants of both, and a query that reports animated GIF support.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;
using AndroidUri = Android.Net.Uri;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.ImageEngines
{
	public interface IImageEngine {

        void LoadThumbnail(Context context, int resize, Drawable placeholder, ImageView imageView, AndroidUri uri);
        void LoadThumbnail(Context context, int resize, Drawable placeholder, ImageView imageView, string url);

        void LoadGifThumbnail(Context context, int resize, Drawable placeholder, ImageView imageView, AndroidUri uri);

        void LoadImage(Context context, int resizeX, int resizeY, ImageView imageView, AndroidUri uri);

        void LoadGifImage(Context context, int resizeX, int resizeY, ImageView imageView, AndroidUri uri);

        bool SupportAnimatedGif();

    }
}
