/*
 * Loads an image URL into an ImageView through Glide. A blank URL falls back to the generic logo,
 * tinted with the theme's primary background colour on a white background.
 */
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using AResources = Android.Resources;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Theme; 

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Carousel
{
    public class CarouselUrlImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, string>
    {
        public CarouselUrlImageViewTargetBinding(Android.Widget.ImageView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, string value)
        {
            if (target != null)
            {
                // Clears any earlier Glide request on this view first, so a slower earlier load
                // does not finish into the view after the new value is applied.
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);
                if (global::Eltaria.Mobile.Common.Extensions.StringExtensions.IsNullOrWhiteSpace(value))
                {
                    GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(AResources.Resource.Drawable.icon_logo_generic).Into(target);
                    target.SetColorFilter(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor());
                    target.SetBackgroundResource(Android.Resource.Color.White);
                }
                else
                {
                    // The tint and white background that the fallback branch may have left are
                    // removed before a real image is shown, because a reused view may have shown
                    // the logo before.
                    target.ClearColorFilter();
                    target.SetBackgroundResource(0);
                    GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(value).Into(target);
                }
            }
        }
    }
}
