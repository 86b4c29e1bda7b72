/*
 * Picks a profile image for a post and loads it into an ImageView, circle-cropped wherever there
 * is a picture. EltariaPost posts use a URL from ImageCdnService keyed by the creator id, and
 * anonymous posts get a gray placeholder instead. External posts, posts of any other type, and
 * posts with no type use the account picture. When no picture URL is available, each branch falls
 * back to the network icon drawn over a circle background tinted with the network color. Every
 * branch returns after starting its load, so only one path runs per update.
 */
using System;
using Android.Graphics.Drawables;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics;
using Bumptech.Glide.Load.Engine;
using Bumptech.Glide.Request;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Cdn;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    /// <summary>
    /// Binder class between a <see cref="EltariaPostSdo"/> and an Android ImageView
    /// </summary>
    public class UscProfileImageViewTargetBinding : MvxAndroidTargetBinding
    {
        public UscProfileImageViewTargetBinding(object target)
           : base(target)
        {
        }

        public override Type TargetType => typeof(Android.Widget.ImageView);

        /// <inheritdoc />
        protected override void SetValueImpl(object target, object value)
        {
            var imageview = (Android.Widget.ImageView)target;
            var postSdo = (EltariaPostSdo)value;

            // A null post returns without clearing, so the view keeps whatever image it showed
            // before.
            if (postSdo == null)
            {
                return;
            }

            // Custom user source
            if (postSdo.PostSocType.HasValue)
            {
                if (postSdo.PostSocType.Value == PostSocTypeSdo.EltariaPost)
                {
                    // The CDN URL is worked out before the anonymous check but is only used when
                    // the post is not anonymous.
                    var profilePicture = ImageCdnService.Instance.GetUserProfileImage(postSdo.PostSocCreatorId, MediaSize.Small);
                    if (postSdo.State.HasValue)
                    {
                        // Anonymous posts always get the gray placeholder, even if the creator has
                        // a picture, so the creator's image is never requested for them.
                        if (postSdo.State.Value == PostSocStateSdo.Anonymous)
                        {
                            imageview.Context.WithCurrentFragmentOrDefaultContext().Load(Resource.Drawable.social_commun_profile_vector_gray_44dp)
                                           .Apply(new RequestOptions().CircleCrop())
                                           .Into(imageview);
                            return;
                        }
                    }

                    // A failed CDN load shows the generic vector drawable, while a blank URL goes
                    // straight to the network icon fallback below.
                    if (profilePicture.IsNotNullOrWhiteSpace())
                    {
                        imageview.Context.WithCurrentFragmentOrDefaultContext().Load(profilePicture)
                                     .Apply(new RequestOptions().CircleCrop()
                                                                .Error(Resource.Drawable.social_common_3_vector_color_1_44dp))
                                     .Into(imageview);
                        return;
                    }

                    // Mutate keeps the color change on this view's own copy of the circle drawable
                    // rather than on state shared by other views.
                    imageview.SetBackgroundResource(Resource.Drawable.circle);
                    var gradientDrawableBackground = (GradientDrawable)imageview.Background.Mutate();
                    gradientDrawableBackground.SetColor(postSdo.SocialNetwork().GetSocialNetworkColor());
                    imageview.Context.WithCurrentFragmentOrDefaultContext().Load(postSdo.SocialNetwork().ToDrawable()).Into(imageview);
                    return;
                }
            }

            // External post
            if (postSdo.PostSocType.HasValue)
            {
                // EltariaPost posts never reach this check, because their branch above returns on
                // every path.
                if (postSdo.PostSocType.Value == PostSocTypeSdo.External)
                {
                    // No error drawable is given here, unlike the EltariaPost branch.
                    if (postSdo.AccountProfilePicture.IsNotNullOrWhiteSpace())
                    {
                        imageview.Context.WithCurrentFragmentOrDefaultContext().Load(postSdo.AccountProfilePicture)
                            .Apply(new RequestOptions().CircleCrop()).Into(imageview);
                        return;
                    }

                    imageview.SetBackgroundResource(Resource.Drawable.circle);
                    var gradientDrawableBackground = (GradientDrawable)imageview.Background.Mutate();
                    gradientDrawableBackground.SetColor(postSdo.SocialNetwork().GetSocialNetworkColor());
                    imageview.Context.WithCurrentFragmentOrDefaultContext().Load(postSdo.SocialNetwork().ToDrawable()).Into(imageview);
                    return;
                }
            }

            // Avatar
            if (postSdo.AccountProfilePicture.IsNotNullOrWhiteSpace())
            {
                // Only posts with no type, or with a type other than EltariaPost and External,
                // reach this point.
                imageview.Context.WithCurrentFragmentOrDefaultContext().Load(postSdo.AccountProfilePicture)
                             .Apply(new RequestOptions().CircleCrop())
                             .Into(imageview);
                return;
            }

            // This point is reached only when such a post has a blank account picture.
            imageview.SetBackgroundResource(Resource.Drawable.circle);
            var gradientDrawableBackgroundDefault = (GradientDrawable)imageview.Background.Mutate();
            gradientDrawableBackgroundDefault.SetColor(postSdo.SocialNetwork().GetSocialNetworkColor());
            imageview.Context.WithCurrentFragmentOrDefaultContext().Load(postSdo.SocialNetwork().ToDrawable()).Into(imageview);
        }
    }
}
