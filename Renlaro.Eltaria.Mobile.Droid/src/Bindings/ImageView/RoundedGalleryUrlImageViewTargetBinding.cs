/*
 * Shows a gallery image either from an in-memory Bitmap or from a URL loaded by Glide. URL images
 * are cropped to a circle, and a themed spinning progress indicator acts as the placeholder while
 * they load. Pending Glide work for the view is cleared first, so null or unsupported values leave
 * it empty.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class RoundedGalleryUrlImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, object>
    {
        public RoundedGalleryUrlImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, object value)
        {
            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);
            if (value != null)
            {
                if (value is Bitmap bitmapImage)
                {
                    // A recycled Bitmap is skipped because Android cannot draw it.
                    if (!bitmapImage.IsRecycled)
                    {
                        target.SetImageBitmap(bitmapImage);
                    }
                }
                else if (value is string url)
                {
                    // The progress drawable is built for each value with a 5-pixel stroke, a
                    // 30-pixel radius and the theme progress bar color; Start begins its animation
                    // so it spins while the URL loads.
                    var placeHolder = new AndroidX.SwipeRefreshLayout.Widget.CircularProgressDrawable(target.Context);
                    placeHolder.StrokeWidth = 5f;
                    placeHolder.CenterRadius = 30f;
                    placeHolder.SetColorFilter(new PorterDuffColorFilter(ThemeService.Instance.ProgressBarColor.ToAndroidColor(), PorterDuff.Mode.SrcIn));
                    placeHolder.Start();

                    GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);
                    // A blank URL loads nothing, which leaves the view empty.
                    if (url.IsNotNullOrWhiteSpace())
                    {
                        GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                                   .Load(url)
                                   .Placeholder(placeHolder)
                                   .Apply(new RequestOptions().CircleCrop())
                                   .Into(target);
                    }
                }
            }
        }
    }
}
