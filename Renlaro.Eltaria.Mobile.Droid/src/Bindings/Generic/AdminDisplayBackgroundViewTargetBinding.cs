/*
 * Colours a view's background from a bound flag each time it changes: true uses the
 * light_admin_primary colour resource, false uses the theme's ViewsBackgroundColor, read from
 * ThemeService at that moment.
 */
using Android.Graphics;
using AndroidX.Core.Content;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Generic
{
    /// <summary>
    /// In the administration display the view takes the admin colour, otherwise the views
    /// background.
    /// </summary>
    public class AdminDisplayBackgroundViewTargetBinding : MvxAndroidTargetBinding<Android.Views.View, bool>
    {
        public AdminDisplayBackgroundViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Views.View target, bool value)
        {
            // A null target is ignored, and the view keeps its previous background.
            if (target == null)
            {
                return;
            }

            target.SetBackgroundColor(value
                ? new Color(ContextCompat.GetColor(target.Context, Resource.Color.light_admin_primary))
                : ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
        }
    }
}
