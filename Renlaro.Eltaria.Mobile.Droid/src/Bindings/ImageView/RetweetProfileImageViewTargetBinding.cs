/*
 * Shows the profile picture of a quoted tweet's author, falling back to a default profile drawable
 * when the URL is blank or fails to load.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Post.Twitter;
using Eltaria.Mobile.Common.Extensions;
using static Android.Graphics.Color;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class RetweetProfileImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, QuotedTweetInfosSdo>
    {
        public RetweetProfileImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, QuotedTweetInfosSdo value)
        {
            // The previous request is cleared first, so a null value leaves the view empty.
            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);

            if (value != null)
            {
                if (value.UserImageUrl.IsNullOrWhiteSpace())
                {
                    GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                        .Load(Resource.Drawable.twitter_default_profile)
                        .Into(target);
                }
                else
                {
                    // CircleCrop crops the picture to a circle, and Error shows the default
                    // profile drawable if loading fails. SkipMemoryCache(true) makes Glide bypass
                    // its in-memory cache for this request, so the image comes from the disk cache
                    // or the network each time.
                    GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                               .Load(value.UserImageUrl)
                               .Apply(new RequestOptions()
                                        .CircleCrop()
                                        .Error(Resource.Drawable.twitter_default_profile))
                               .SkipMemoryCache(true)
                               .Into(target);
                }
            }
        }
    }
}
