/*
 * Binds a post object to an ImageView that shows the author's round avatar. A trusted post gets a
 * fixed badge icon. A post with a profile picture URL gets that picture circle-cropped, with the
 * empty-profile icon on error. A post without a picture hides the view.
 */
using Android.Widget;
using Bumptech.Glide.Request;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class AccountIconImageViewTargetBinding : MvxAndroidTargetBinding
    {
        public AccountIconImageViewTargetBinding(object target) : base(target)
        {
        }

        public override Type TargetType => typeof(Android.Widget.ImageView);

        protected override void SetValueImpl(object target, object value)
        {
            var imageView = (Android.Widget.ImageView)target;
            // The cast throws if the bound value is not a post. A null value returns early and
            // leaves the view's visibility and image as they were.
            var publication = (EltariaPostSdo)value;

            if (publication == null)
            {
                return;
            }

            imageView.Visibility = Android.Views.ViewStates.Visible;

            // The trusted check runs before the picture check, so a trusted post shows the badge
            // even when it also has a profile picture.
            if (publication.State.HasValue && publication.State.Value == PostSocStateSdo.Trusted)
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(imageView.Context)
                    .Load(Renlaro.Eltaria.Mobile.Droid.Resource.Drawable.profile_icon_badge)
                    .Apply(new RequestOptions().CircleCrop()).Into(imageView);

                return;
            }

            if (publication.AccountProfilePicture.IsNotNullOrWhiteSpace())
            {                
                GlideHelper.WithCurrentFragmentOrDefaultContext(imageView.Context).Load(publication.AccountProfilePicture)
                    .Apply(new RequestOptions().CircleCrop().Error(Renlaro.Eltaria.Mobile.Droid.Resource.Drawable.profile_icon_empty))
                    .Into(imageView);
            }
            else
            {
                // The view is made visible again above, so a recycled view shows for a later value
                // with a picture.
                imageView.Visibility = Android.Views.ViewStates.Gone;
            }
        }
    }
}
