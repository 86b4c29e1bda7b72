/*
 * Shows the share action icon in an ImageView, switching both the drawable and the theme tint
 * between the shared and not-shared states.
 */
using Android.Graphics;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class ShareTintImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, bool?>
    {
        public ShareTintImageViewTargetBinding(Android.Widget.ImageView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, bool? value)
        {
            // A null state or target returns early and leaves the previous icon and tint in place.
            if (target == null || value == null)
            {
                return;
            }

            // True loads the sharing drawable tinted ActionShareSharedColor, and false loads the
            // share drawable tinted ActionShareNotSharedColor, so icon and color always change
            // together.
            if (value.Value)
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(Resource.Drawable.sharing_aggregate_36).Into(target);
                target.SetColorFilter(ThemeService.Instance.ActionShareSharedColor.ToAndroidColor());
            } else
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(Resource.Drawable.share_aggregate_36).Into(target);
                target.SetColorFilter(ThemeService.Instance.ActionShareNotSharedColor.ToAndroidColor());
            }
        }
    }
}
