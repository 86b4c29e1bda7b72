/*
 * Loads a praise image URL into an ImageView through Glide, center-cropped.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Resources;
using Bumptech.Glide.Request;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class PraiseImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, string>
    {
        public PraiseImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, string value)
        {
            // Clearing first cancels any pending request and empties the view, so a blank value
            // leaves it empty rather than showing the previous image.
            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);

            if (value.IsNotNullOrWhiteSpace())
            {
                // If the URL fails to load, Glide shows the user_black_border_middle_large
                // drawable instead.
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(value)
                    .Apply(new RequestOptions().CenterCrop()
                    .Error(Resource.Drawable.user_black_border_middle_large))
                    .Into(target);
            }
        }
    }
}
