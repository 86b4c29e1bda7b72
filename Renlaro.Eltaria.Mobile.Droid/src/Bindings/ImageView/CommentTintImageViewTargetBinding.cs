/*
 * Tints an ImageView with the theme's not-commented comment color whenever a non-null value is
 * bound.
 */
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class CommentTintImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, int?>
    {
        public CommentTintImageViewTargetBinding(Android.Widget.ImageView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, int? value)
        {
            if (target == null || value == null)
            {
                return;
            }

            // The bound number is never read, so any non-null value applies this same color. A
            // null value or target leaves the current tint in place.
            target.SetColorFilter(ThemeService.Instance.ActionCommentNotCommentedColor.ToAndroidColor());
        }
    }
}
