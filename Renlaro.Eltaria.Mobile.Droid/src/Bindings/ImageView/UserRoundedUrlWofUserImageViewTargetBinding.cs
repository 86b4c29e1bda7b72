/*
 * Loads a user's circle-cropped profile picture into an ImageView from a bound user id.
 * ImageCdnService turns the id into a medium-size image URL. An empty id or a blank URL shows the
 * user_black_border_thumb_image placeholder, which also serves as the error image when the URL
 * fails. Any exception is sent to AppLogger and is not raised into the binding.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Resources;
using Bumptech.Glide.Request;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Media;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Cdn;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class UserRoundedUrlWofUserImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, Guid>
    {
        public UserRoundedUrlWofUserImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, Guid userId)
        {
            try
            {
                // Clearing first stops the view from showing the previous user's picture while the
                // new request runs.
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);

                // Guid.Empty goes straight to the placeholder without asking the CDN service for a
                // URL.
                if (userId != Guid.Empty)
                {
                    // MediaSize.Medium selects the medium image size from the CDN service.
                    var userProfilePicture = ImageCdnService.Instance.GetUserProfileImage(userId, MediaSize.Medium);

                    if (userProfilePicture.IsNotNullOrWhiteSpace())
                    {
                        GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(userProfilePicture).Apply(new RequestOptions().CircleCrop()
                        .Error(Resource.Drawable.user_black_border_thumb_image))
                            .Into(target);
                    }
                    else
                    {
                        GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(Resource.Drawable.user_black_border_thumb_image).Apply(new RequestOptions()
                        .CircleCrop()).Into(target);
                    }
                }
                else
                {
                    GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(Resource.Drawable.user_black_border_thumb_image).Apply(new RequestOptions()
                        .CircleCrop()).Into(target);
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// Returning false tells the base binding to skip no set for view-specific reasons, so
        /// every bound Guid reaches SetValueImpl.
        /// </summary>
        protected override bool ShouldSkipSetValueForViewSpecificReasons(Android.Widget.ImageView target, Guid value)
        {
            return false;
        }
    }
}
