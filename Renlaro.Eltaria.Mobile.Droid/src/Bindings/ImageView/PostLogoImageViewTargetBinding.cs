/*
 * Shows a post's account picture in an ImageView. When there is no picture URL, or when the first
 * callback passed to GlideRequestListener runs, it shows the post's social network icon on a
 * circle filled with that network's color instead. Each update first cancels earlier Glide work on
 * the view. Mastodon pictures are loaded without cropping, while all others are circle-cropped.
 * The network-icon fallback appears in three places with the same three steps: set the circle
 * background, color a mutated copy of it, and load the network drawable.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics;
using Bumptech.Glide.Load.Engine;
using Bumptech.Glide.Request;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Listeners;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    /// <summary>
    /// Binder class between a <see cref="EltariaPostSdo"/> and an Android ImageView
    /// </summary>
    public class PostLogoImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, EltariaPostSdo>
    {
        public PostLogoImageViewTargetBinding(Android.Widget.ImageView target)
           : base(target)
        {
        }

        /// <inheritdoc />
        protected override void SetValueImpl(Android.Widget.ImageView target, EltariaPostSdo value)
        {
            // Clearing happens before the null check, so a null post also empties the view. It
            // also means a pending request from an earlier post cannot finish into this view
            // later.
            target.Context.WithCurrentFragmentOrDefaultContext().Clear(target);
            if (value == null)
            {
                return;
            }

            // A blank picture URL skips both picture loads and goes straight to the network icon
            // fallback at the end.
            if (value.AccountProfilePicture.IsNotNullOrWhiteSpace())
            {
                // Load profile picture
                if (value.SocialNetwork() == global::Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo.Mastodon)
                {
                    // For Mastodon no RequestOptions are applied, so the picture keeps its own
                    // shape instead of being circle-cropped as on the path below.
                    target.Context.WithCurrentFragmentOrDefaultContext().Load(value.AccountProfilePicture)
                                         .Listener(new GlideRequestListener(() =>
                                         {
                                             target.SetBackgroundResource(Resource.Drawable.circle);
                                             // Mutate gives this view its own copy of the drawable
                                             // state, so setting the color does not change other
                                             // views that use the circle resource.
                                             var gradientDrawableBackground = (GradientDrawable)target.Background.Mutate();
                                             gradientDrawableBackground.SetColor(Extensions.SocialNetworkNameSdoExtensions.GetSocialNetworkColor(value.SocialNetwork()));
                                             // This second Glide load targets the same view, so it
                                             // takes over from the picture request.
                                             target.Context.WithCurrentFragmentOrDefaultContext().Load(value.SocialNetwork().ToDrawable()).Into(target);
                                         }, () =>
                                         {
                                         }))
                                         .Into(target);
                    // Returning here stops the fallback at the end of the method from overwriting
                    // the view while the picture request is still running.
                    return;
                }

                // Draw circle image
                target.Context.WithCurrentFragmentOrDefaultContext().Load(value.AccountProfilePicture)
                                     .Apply(new RequestOptions().CircleCrop())
                                     .Listener(new GlideRequestListener(() =>
                                     {
                                         target.SetBackgroundResource(Resource.Drawable.circle);
                                         var gradientDrawableBackground = (GradientDrawable)target.Background.Mutate();
                                         gradientDrawableBackground.SetColor(Extensions.SocialNetworkNameSdoExtensions.GetSocialNetworkColor(value.SocialNetwork()));
                                         target.Context.WithCurrentFragmentOrDefaultContext().Load(value.SocialNetwork().ToDrawable()).Into(target);
                                     }, () =>
                                     {
                                     }))
                                     .Into(target);
                // From here on the icon fallback can only be reached through the listener's first
                // callback.
                return;
            }

            // This point is reached only when the picture URL is blank, so the network icon is
            // drawn at once without waiting on any request.
            target.SetBackgroundResource(Resource.Drawable.circle);
            var gradientDrawableBackgroundFallback = (GradientDrawable)target.Background.Mutate();
            gradientDrawableBackgroundFallback.SetColor(Extensions.SocialNetworkNameSdoExtensions.GetSocialNetworkColor(value.SocialNetwork()));
            target.Context.WithCurrentFragmentOrDefaultContext().Load(value.SocialNetwork().ToDrawable()).Into(target);
        }
    }
}
