/*
 * Loads a user's profile picture URL into an ImageView as a circle. A theme-tinted spinning
 * progress drawable shows while the picture loads, and the empty-profile icon shows on error.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.SwipeRefreshLayout.Widget;
using Bumptech.Glide;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Listeners;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class UserProfileImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, string>
    {
        public UserProfileImageViewTargetBinding(Android.Widget.ImageView target): base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, string value)
        {
            // Any earlier Glide request on the view is cleared before a new spinner is built for
            // this value.
            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);         

            // A new progress drawable is created and started on every call; StrokeWidth 5 and
            // CenterRadius 30 are in pixels.
            var progress = new CircularProgressDrawable(target.Context)
            {
                StrokeWidth = 5,
                CenterRadius = 30
            };

            progress.SetColorFilter(new PorterDuffColorFilter(ThemeService.Instance.ProgressBarColor.ToAndroidColor(), PorterDuff.Mode.SrcIn));
            progress.Start();            

            if (value.IsNotNullOrWhiteSpace())
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(value)                                    
                    .Placeholder(progress)
                    .CircleCrop()
                    .Error(Renlaro.Eltaria.Mobile.Droid.Resource.Drawable.profile_icon_empty)
                    .Into(target);
            }
            //Empty profile picture (source of profile pic is empty)
            else if (string.IsNullOrEmpty(value))
            {
                // A null or empty value shows the spinner itself as the image, so the view stays
                // on the spinning drawable.
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(progress).Into(target);
            }
            else
            {
                // Reached only for a whitespace-only value, such as "  ", which is neither
                // non-blank nor empty. It loads the empty-profile icon with the spinner as
                // placeholder.
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(Renlaro.Eltaria.Mobile.Droid.Resource.Drawable.profile_icon_empty)
                    .Placeholder(progress)
                    .Into(target);
            }
        }

        protected override bool ShouldSkipSetValueForViewSpecificReasons(Android.Widget.ImageView target, string value)
        {
            // A null value is skipped only while the view is detached from its window, so an
            // attached view still gets cleared to the spinner when the value is null.
            return !target.IsAttachedToWindow && value == null;
        }
    }
}
