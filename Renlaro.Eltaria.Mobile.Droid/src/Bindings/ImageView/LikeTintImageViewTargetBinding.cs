/*
 * Shows the like action icon in an ImageView, switching both the drawable and the theme tint
 * between the liked and not-liked states.
 */
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class LikeTintImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, bool?>
    {
        public LikeTintImageViewTargetBinding(Android.Widget.ImageView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, bool? value)
        {
            // A null state or target returns early, so the view keeps its previous icon and tint.
            if (target == null || value == null)
            {
                return;
            }

            // Each branch sets the icon and its color together. For example, true gives the liking
            // drawable with ActionLikeLikedColor, and false gives the like drawable with
            // ActionLikeNotLikedColor.
            if (value.Value == true)
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(Resource.Drawable.liking_aggregate_36).Into(target);
                target.SetColorFilter(ThemeService.Instance.ActionLikeLikedColor.ToAndroidColor());
            } else
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(Resource.Drawable.like_aggregate_36).Into(target);
                target.SetColorFilter(ThemeService.Instance.ActionLikeNotLikedColor.ToAndroidColor());
            }
        }
    }
}
