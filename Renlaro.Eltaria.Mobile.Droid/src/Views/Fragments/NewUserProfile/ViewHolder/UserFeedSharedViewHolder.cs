/*
 * Holds a shared feed card whose image drives its colors. The constructor caches the image,
 * gradient overlay and two labels. Bind, called by the adapter after it sets DataContext, loads
 * the item's image URL with Glide into the image view. In the listener's second callback, AndroidX
 * Palette analyses the drawn bitmap: the chosen color paints a bottom-to-top gradient, the card is
 * made square with the gradient at half its height, and the labels get a contrasting text color.
 * Nothing is styled when no bitmap can be taken from the drawable.
 */
using System;
using System.Linq;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Bumptech.Glide.Load.Resource.Gif;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Listeners;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.NewUserProfile.ViewHolder
{
    class UserFeedSharedViewHolder : StaticBindableRecyclerViewHolder
    {

        ImageView _image;
        View _gradient;
        TextView _title;
        TextView _userLabel;

        /// <summary>
        /// Used by the Android runtime to wrap an existing Java object; the cached view fields stay
        /// null on this path.
        /// </summary>
        public UserFeedSharedViewHolder(IntPtr handle, Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        public UserFeedSharedViewHolder(View itemView, IMvxAndroidBindingContext context, StaticBindingSet staticBindingSet) : base(itemView, context, staticBindingSet)
        {
            _image = itemView.FindViewById<ImageView>(Resource.Id.userFeedImage);
            _gradient = itemView.FindViewById<View>(Resource.Id.userFeedGradientBg);
            _userLabel = itemView.FindViewById<TextView>(Resource.Id.userFeedUserLabel);
            _title = itemView.FindViewById<TextView>(Resource.Id.userFeedTitle);
        }

        public void Bind()
        {
            // DataContext must be a ShareUserFeedViewModel; the adapter sets it before calling
            // Bind.
            var shareUserFeed = (DataContext as ShareUserFeedViewModel);
            GlideHelper.WithCurrentFragmentOrDefaultContext(_image.Context).Load(shareUserFeed.ImageUrl)
                    .Listener(new GlideRequestListener(() =>
                    {
                    }, () =>
                    {
                        Bitmap bitmap = null;

                        // A GIF contributes its first frame; a drawable that is neither a GIF nor
                        // a BitmapDrawable yields no bitmap and skips all styling.
                        if (_image.Drawable is GifDrawable drawable)
                        {
                            bitmap = drawable.FirstFrame;
                        }
                        else
                        {
                            bitmap = (_image.Drawable as BitmapDrawable)?.Bitmap;
                        }
                        if (bitmap != null)
                        {
                            var palette = AndroidX.Palette.Graphics.Palette.From(bitmap).Generate();
                            AndroidX.Palette.Graphics.Palette.Swatch dominantSwatch = null;
                            // Color source in order: the dominant swatch, then the first swatch
                            // found, then the image averaged down to one pixel.
                            if (palette.DominantSwatch != null)
                            {
                                dominantSwatch = palette.DominantSwatch;
                            }
                            else if (palette.Swatches.Count > 0)
                            {
                                dominantSwatch = palette.Swatches.FirstOrDefault();
                            }

                            int color;
                            if (dominantSwatch == null)
                            {
                                // Filtered scaling to 1x1 blends the whole image into one pixel;
                                // the temporary bitmap is recycled right after its pixel is read.
                                var tiny = Bitmap.CreateScaledBitmap(bitmap, 1, 1, true);
                                color = tiny.GetPixel(0, 0);
                                tiny.Recycle();
                            }
                            else
                            {
                                color = dominantSwatch.Rgb;
                            }
                            var a = 255;
                            var r = Color.GetRedComponent(color);
                            var g = Color.GetGreenComponent(color);
                            var b = Color.GetBlueComponent(color);
                            // Alpha 255 * 0.9 = 229.5 truncates to 229. From the bottom, the
                            // gradient runs from the base color through about 90% opacity to fully
                            // transparent at the top.
                            var rgbColorA = (int)Color.Argb((int)(a * 0.9), r, g, b);
                            var rgbColorB = (int)Color.Argb(0, r, g, b);


                            var colors = new[] { color, rgbColorA, rgbColorB };
                            var gradientDrawable = new GradientDrawable(GradientDrawable.Orientation.BottomTop, colors);
                            _gradient.Background = gradientDrawable;
                            // Makes the card square from its measured width; e.g. width 720 gives
                            // height 720 and a gradient 360 high.
                            ItemView.LayoutParameters.Height = ItemView.MeasuredWidth;
                            _gradient.LayoutParameters.Height = (int)(ItemView.LayoutParameters.Height * 0.5);

                            // With a swatch, the label color is the dominant swatch's title text
                            // color, forced opaque.
                            if (dominantSwatch != null)
                            {
                                var dominantTitleTextColor = palette.DominantSwatch.TitleTextColor;
                                r = Color.GetRedComponent(dominantTitleTextColor);
                                g = Color.GetGreenComponent(dominantTitleTextColor);
                                b = Color.GetBlueComponent(dominantTitleTextColor);
                                var titleTextColor = new Color(r, g, b, 255);
                                _userLabel.SetTextColor(titleTextColor);
                                _title.SetTextColor(titleTextColor);
                            }
                            else
                            {
                                Color texColor;
                                // Weighted luminance uses 0–255 components raised to 2.2, then the
                                // sum is raised to 0.75 and compared with 0.5. Pure black (0,0,0)
                                // gives 0 and so white text; larger results give black text.
                                var value = (Math.Pow(r, 2.2) * 0.2126 + Math.Pow(g, 2.2) * 0.7152 + Math.Pow(b, 2.2) * 0.0722);
                                if (Math.Pow(value, 0.75) < 0.5) // L*
                                {
                                    texColor = Color.White; // White font
                                }
                                else
                                {
                                    texColor = Color.Black; // Black font
                                }
                                _userLabel.SetTextColor(texColor);
                                _title.SetTextColor(texColor);
                            }
                        }
                    }))
                    .Into(_image);
        }
    }
}
