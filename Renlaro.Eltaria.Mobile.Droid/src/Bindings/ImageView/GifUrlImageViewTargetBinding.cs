/*
 * Loads a GIF or image URL into an ImageView with center crop, after clearing any earlier request
 * on that view.
 */
using Android.Widget;
using Bumptech.Glide.Request;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class GifUrlImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, string>
    {
        public GifUrlImageViewTargetBinding(Android.Widget.ImageView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, string value)
        {
            // The target must not be null, since its Context is read here. Clearing first means a
            // null or blank value leaves the view empty instead of on the previous image.
            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);

            if (value.IsNotNullOrWhiteSpace())
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(value).Apply(new RequestOptions().CenterCrop()).Into(target);
            }
        }
    }
}
