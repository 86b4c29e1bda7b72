/*
 * Loads a user's picture from a URL into an ImageView as a circle. It falls back to the bundled
 * icon_profile_pic drawable when the URL is blank or fails to load.
 */
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    /// <summary>
    /// User rounded url image view target binding.
    /// </summary>
    public class UserRoundedUrlImageViewTargetBinding : MvxAndroidTargetBinding<global::Android.Widget.ImageView, string>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="target">Target.</param>
        public UserRoundedUrlImageViewTargetBinding(global::Android.Widget.ImageView target) : base(target)
        {
        }

        protected override void SetValueImpl(global::Android.Widget.ImageView target, string value)
        {
            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);
            if (value.IsNotNullOrWhiteSpace())
            {
                // SkipMemoryCache(true) makes this request bypass Glide's memory cache; the disk
                // cache is still used.
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                    .Load(value)
                    .SkipMemoryCache(true)
                    .Apply(
                        new Bumptech.Glide.Request.RequestOptions()
                            .CircleCrop()
                            .Error(Resource.Drawable.icon_profile_pic))
                    .Into(target);
                return;
            }
            // Reached for a null or blank value. The fallback icon is shown without the circle
            // crop.
            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                .Load(Resource.Drawable.icon_profile_pic)
                .Into(target);
        }

        /// <summary>
        /// MvvmCross skips SetValueImpl when this returns true, which happens only for a null value
        /// on a view not attached to a window. A null value on an attached view still clears it and
        /// shows the fallback.
        /// </summary>
        protected override bool ShouldSkipSetValueForViewSpecificReasons(global::Android.Widget.ImageView target, string value)
        {
            return !target.IsAttachedToWindow && value == null;
        }

    }

}
