/*
 * Reads colours from a newsfeed post's loaded image and uses them to style the cell. Bind asks
 * Glide to load the post's ContentImageUrl into the image view, and its listener then reads the
 * drawn bitmap back out. From that bitmap it takes a Palette swatch, or a one-pixel downscale if
 * there is no swatch. That colour fills a bottom-to-top fade behind the text and decides whether
 * the title and user label are light or dark. The adapter must set DataContext before calling
 * Bind.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Palette.Graphics;
using Bumptech.Glide.Load.Resource.Gif;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Core.ViewModels.Newsfeed;
using Renlaro.Eltaria.Mobile.Droid.Listeners;
using Color = Android.Graphics.Color;
using System;
using System.Linq;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.NewsfeedAdapter
{
    internal class NewsfeedUcsViewHolder : StaticBindableRecyclerViewHolder
    {
        /// <summary>
        /// These views are looked up once in the view constructor and reused each time Bind runs.
        /// The handle constructor leaves them unset.
        /// </summary>
        ImageView _image;
        View _gradient;
        TextView _title;
        TextView _userLabel;

        /// <summary>
        /// Constructor that Xamarin uses to wrap an existing Java object. It finds no child views.
        /// </summary>
        public NewsfeedUcsViewHolder(
            nint handle,
            JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        public NewsfeedUcsViewHolder(
            View itemView, 
            IMvxAndroidBindingContext context, 
            StaticBindingSet staticBindingSet) : base(itemView, context, staticBindingSet)
        {
            _image = itemView.FindViewById<ImageView>(Resource.Id.newsfeed_image);
            _gradient = itemView.FindViewById<View>(Resource.Id.newsfeed_gradient);
            _userLabel = itemView.FindViewById<TextView>(Resource.Id.newsfeed_userLabel);
            _title = itemView.FindViewById<TextView>(Resource.Id.newsfeed_title);
        }

        public void Bind()
        {
            // Bind is only useful after the adapter has set DataContext to a
            // NewsFeedPostItemViewModel.
            var viewModel = DataContext as NewsFeedPostItemViewModel;

            // The second action given to GlideRequestListener reads _image.Drawable, so it depends
            // on the image view already holding the loaded drawable when it runs.
            GlideHelper
            .WithCurrentFragmentOrDefaultContext(_image.Context)
            .Load(viewModel.ContentImageUrl)
            .Listener(new GlideRequestListener(() => { }, () => {
                // For a GIF only the first frame is sampled. Any other drawable is treated as a
                // BitmapDrawable.
                Bitmap imageBitmap = _image.Drawable is GifDrawable ?
                    ((GifDrawable)_image.Drawable).FirstFrame
                    : ((BitmapDrawable)_image.Drawable).Bitmap;

                if (imageBitmap != null)
                {
                    var palette = Palette.From(imageBitmap).Generate();

                    Palette.Swatch swatch = null;

                    // Prefers the dominant swatch and otherwise falls back to the first swatch
                    // found. swatch stays null only when Palette found no swatches at all.
                    if (palette.DominantSwatch != null)
                    {
                        swatch = palette.DominantSwatch;
                    }
                    else if (palette.Swatches.Count > 0)
                    {
                        swatch = palette.Swatches.FirstOrDefault();
                    }

                    int rgb;

                    if (swatch == null)
                    {
                        // With filtering on, the bitmap is shrunk to 1x1 so a single pixel gives
                        // one colour for the whole image. The temporary bitmap is then recycled to
                        // release its memory.
                        Bitmap onePixelBitmap = Bitmap.CreateScaledBitmap(imageBitmap, 1, 1, true);
                        var pixel = onePixelBitmap.GetPixel(0, 0);
                        rgb = pixel;
                        onePixelBitmap.Recycle();
                    }
                    else
                    {
                        rgb = swatch.Rgb;
                    }

                    var alpha = 255;
                    var red = Color.GetRedComponent(rgb);
                    var green = Color.GetGreenComponent(rgb);
                    var blue = Color.GetBlueComponent(rgb);
                    // 255 * 0.9 = 229.5, and the cast truncates it to 229. The fade is drawn at
                    // 90% opacity.
                    int darkerAlpha = (int)(alpha * 0.9);
                    var startColor = (int)Color.Argb(darkerAlpha, red, green, blue);
                    var endColor = (int)Color.Argb(0, red, green, blue);
                    // BottomTop puts the first colour at the bottom. The fade runs from the opaque
                    // colour, through 229 alpha, to fully transparent at the top.
                    GradientDrawable gd = new GradientDrawable(
                        GradientDrawable.Orientation.BottomTop,
                        new int[] { rgb, startColor, endColor });
                    _gradient.Background = gd;
                    // Makes the cell square and gives the fade the lower half. For example, a
                    // measured width of 1080 gives a height of 1080 and a fade of 540.
                    ItemView.LayoutParameters.Height = ItemView.MeasuredWidth;
                    _gradient.LayoutParameters.Height = (int)(ItemView.LayoutParameters.Height * 0.5);

                    if (swatch != null)
                    {
                        var textColor = palette.DominantSwatch.TitleTextColor;

                        red = Color.GetRedComponent(textColor);
                        green = Color.GetGreenComponent(textColor);
                        blue = Color.GetBlueComponent(textColor);

                        // Text colour is taken from the dominant swatch's title colour, with alpha
                        // forced to 255.
                        var color = new Color(red, green, blue, 255);
                        _userLabel.SetTextColor(color);
                        _title.SetTextColor(color);
                    }
                    else
                    {
                        // Estimates relative luminance: each channel is linearised with a 2.2
                        // gamma and weighted by the Rec. 709 coefficients. For a mid grey of 128,
                        // 0.502^2.2 ≈ 0.219, and 0.219^0.75 ≈ 0.32. That is below 0.50, so the
                        // text turns white.
                        double w = Math.Pow(red / 255.0, 2.2) * 0.2126 + Math.Pow(green / 255.0, 2.2) * 0.7152 + Math.Pow(blue / 255.0, 2.2) * 0.0722;
                        var c = Math.Pow(w, 0.75);

                        Color color = Color.Black;
                        if (c < 0.50)
                        {
                            color = Color.White;
                        }
                        _userLabel.SetTextColor(color);
                        _title.SetTextColor(color);
                    }
                }
            }))
            .Into(_image);
        }
    }
}
