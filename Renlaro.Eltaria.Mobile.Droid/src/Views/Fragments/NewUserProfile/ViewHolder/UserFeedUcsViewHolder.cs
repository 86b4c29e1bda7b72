/*
 * Holds a UGC feed card whose loaded image sets its colors. After the adapter sets DataContext to
 * a UgcUserFeedViewModel and calls Bind, Glide loads the image URL into the cached image view. The
 * listener's second callback takes a bitmap from the drawable and picks a color with AndroidX
 * Palette. It fills the overlay with a bottom-to-top gradient of that color, sizes the card square
 * with the overlay at half height and sets both labels to a contrasting color. The same steps run
 * in UserFeedSharedViewHolder for shared items.
 */
using System;
using System.Linq;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Bumptech.Glide.Load.Resource.Gif;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Listeners;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile;
using Android.Graphics.Drawables;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.NewUserProfile.ViewHolder
{
    internal class UserFeedUcsViewHolder : StaticBindableRecyclerViewHolder
    {
        ImageView _image;
        View _gradient;
        TextView _title;
        TextView _userLabel;

        /// <summary>
        /// Runtime constructor for wrapping an existing Java peer; it leaves the view fields unset.
        /// </summary>
        public UserFeedUcsViewHolder(IntPtr handle, Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        public UserFeedUcsViewHolder(View itemView, IMvxAndroidBindingContext context, StaticBindingSet staticBindingSet) : base(itemView, context, staticBindingSet)
        {
            _image = itemView.FindViewById<ImageView>(Resource.Id.userFeedImage);
            _gradient = itemView.FindViewById<View>(Resource.Id.userFeedGradientBg);
            _userLabel = itemView.FindViewById<TextView>(Resource.Id.userFeedUserLabel);
            _title = itemView.FindViewById<TextView>(Resource.Id.userFeedTitle);
        }

        public void Bind()
        {
            // A DataContext of another type makes the ImageUrl read throw, so Bind is only called
            // for UGC items.
            var ugcUserFeed = (DataContext as UgcUserFeedViewModel);
            GlideHelper.WithCurrentFragmentOrDefaultContext(_image.Context).Load(ugcUserFeed.ImageUrl)
                    .Listener(new GlideRequestListener(() =>
                    {
                    }, () =>
                    {
                        Bitmap bitmap = null;

                        // GIFs are sampled by their first frame; other non-bitmap drawables give
                        // null and the card keeps its current colors.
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
                            // Fallback chain: dominant swatch, then the first available swatch,
                            // then a one-pixel average of the image.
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
                                // Bilinear scaling to one pixel averages the image; the scratch
                                // bitmap is freed once read.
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
                            // (int)(255 * 0.9) = 229. Stops, bottom to top: base color, 229-alpha
                            // copy, 0-alpha copy.
                            var rgbColorA = (int)Color.Argb((int)(a * 0.9), r, g, b);
                            var rgbColorB = (int)Color.Argb(0, r, g, b);


                            var colors = new[] { color, rgbColorA, rgbColorB };
                            var gradientDrawable = new GradientDrawable(GradientDrawable.Orientation.BottomTop, colors);
                            _gradient.Background = gradientDrawable;
                            // Height is set from MeasuredWidth, so a 1080-wide card becomes 1080
                            // high with a 540-high overlay.
                            ItemView.LayoutParameters.Height = ItemView.MeasuredWidth;
                            _gradient.LayoutParameters.Height = (int)(ItemView.LayoutParameters.Height * 0.5);

                            // Swatch path: the labels take the dominant swatch's title text color
                            // with alpha set to 255.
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
                                // Luminance weights 0.2126/0.7152/0.0722 are applied to components
                                // on the 0–255 scale after a 2.2 power. A result below 0.5 after
                                // the 0.75 power, as for (0,0,0), selects white; anything else
                                // selects black.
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
