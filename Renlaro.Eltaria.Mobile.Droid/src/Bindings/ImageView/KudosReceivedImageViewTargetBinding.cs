/*
 * Paints an ImageView's background as a circle filled with the theme's button color whenever the
 * bound identifier changes. The bound value itself, including null, is never read, so every update
 * does the same thing.
 */
using System;
using Android.Graphics.Drawables;
using Android.Widget;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Client.Socialcdn;
using Eltaria.Mobile.Common.Adapters;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.Settings;
using Renlaro.Eltaria.Mobile.Droid.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    /// <summary>
    /// Binder class between an optional identifier and an Android ImageView showing a themed circle background
    /// </summary>
    public class KudosReceivedImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, Guid?>
    {
        public KudosReceivedImageViewTargetBinding(Android.Widget.ImageView target)
           : base(target)
        {
        }

        /// <inheritdoc />
        protected override void SetValueImpl(Android.Widget.ImageView target, Guid? value)
        {
            // Setting the resource first gives the view a drawable inflated from the circle
            // resource. The cast on the next line expects that drawable to be a GradientDrawable.
            target.SetBackgroundResource(Resource.Drawable.circle);
            var gradientDrawableBackground = (GradientDrawable)target.Background;
            // ThemeService.Instance is read on each update, so the color reflects the theme at the
            // moment the binding fires.
            gradientDrawableBackground.SetColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            target.Background = gradientDrawableBackground;
        }
    }
}
