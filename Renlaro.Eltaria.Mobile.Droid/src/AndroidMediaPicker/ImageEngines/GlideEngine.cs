/*
 * Implements the picker's image-loading contract on top of Glide, and every request starts from
 * GlideHelper.WithCurrentFragmentOrDefaultContext(context). Thumbnails are decoded at a square
 * resize-by-resize size, center-cropped, shown with the given placeholder and loaded at immediate
 * priority. Full images load with no size override. The GIF methods delegate to the plain ones, so
 * animated and still media go through the same requests.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;
using Bumptech.Glide.Request;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using AndroidUri = Android.Net.Uri;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.ImageEngines
{
    public class GlideEngine : IImageEngine
    {
        public void LoadThumbnail(Context context, int resize, Drawable placeholder, ImageView imageView, AndroidUri uri)
        {
            // Override(resize, resize) decodes to a square of that many pixels, and CenterCrop
            // fills it by trimming the longer side. For example, a 400x300 source with resize 200
            // is scaled to about 267x200 and then cropped to 200x200.
            GlideHelper.WithCurrentFragmentOrDefaultContext(context)
                .Load(uri)
                .Apply(new RequestOptions()
                        .Placeholder(placeholder)
                        .Override(resize, resize)
                        .CenterCrop()
                        .SetPriority(Bumptech.Glide.Priority.Immediate))
                .Into(imageView);
        }

        public void LoadThumbnail(Context context, int resize, Drawable placeholder, ImageView imageView, string url)
        {
            // Same request as the Uri overload, except that the source is a url string passed to
            // Glide's Load.
            GlideHelper.WithCurrentFragmentOrDefaultContext(context)
                .Load(url)
                .Apply(new RequestOptions()
                        .Placeholder(placeholder)
                        .Override(resize, resize)
                        .CenterCrop()
                        .SetPriority(Bumptech.Glide.Priority.Immediate))
                .Into(imageView);
        }

        public void LoadGifThumbnail(Context context, int resize, Drawable placeholder, ImageView imageView, AndroidUri uri)
        {
            LoadThumbnail(context, resize, placeholder, imageView, uri);
        }

        public void LoadImage(Context context, int resizeX, int resizeY, ImageView imageView, AndroidUri uri)
        {
            // resizeX and resizeY are not applied here, so Glide uses its default sizing for the
            // target view.
            GlideHelper.WithCurrentFragmentOrDefaultContext(context)
                .Load(uri)
                .Into(imageView);
        }

        public void LoadGifImage(Context context, int resizeX, int resizeY, ImageView imageView, AndroidUri uri)
        {
            LoadImage(context, resizeX, resizeY, imageView, uri);
        }

        public bool SupportAnimatedGif()
        {
            // Returns true, and GIF loads use the same Glide requests as other media.
            return true;
        }
    }
}
