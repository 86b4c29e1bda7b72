/*
 * Shows a user's social-network image in an ImageView. In NetworkDefault mode it paints the
 * network's color on a shape background and loads that network's logo. Otherwise it loads the
 * image URL through Glide, circle-cropped except for Google, and attaches a GlideRequestListener
 * whose first callback puts in that same colored background and logo.
 */
using Android.Graphics.Drawables;
using Android.Widget;
using Bumptech.Glide.Request;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Listeners;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class RoundedSocialNetworkImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, SocialNetworkImageViewModel>
    {
        public RoundedSocialNetworkImageViewTargetBinding(Android.Widget.ImageView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, SocialNetworkImageViewModel value)
        {
            // A null value does nothing; target is not null-checked and must be non-null.
            if (value != null)
            {
                if (value.DisplayMode == UserImageViewModel.UserImageMode.NetworkDefault)
                {
                    // Mutate gives this view's background its own drawable state, so recoloring it
                    // does not change other views that use the same shape resource. The cast
                    // requires that resource to inflate to a GradientDrawable.
                    target.SetBackgroundResource(Resource.Color.shape_publishernetwork_image);
                    ((GradientDrawable)target.Background.Mutate()).SetColor(value.SourceNetwork.GetSocialNetworkColor());
                    GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(value.SourceNetwork.ToDrawable()).Into(target);
                }
                else
                {
                    // Google images are loaded without CircleCrop, unlike every other network.
                    // Both branches pass an empty second callback.
                    if (value.SourceNetwork == SocialNetworkNameSdo.google)
                    {
                        //NOTE: Determine if it is a default logo. If not, set default BG and logo
                        GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(value.Url).Listener(new GlideRequestListener(() =>
                        {
                            target.SetBackgroundResource(Resource.Color.shape_publishernetwork_image);
                            ((GradientDrawable)target.Background.Mutate()).SetColor(value.SourceNetwork.GetSocialNetworkColor());
                            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(value.SourceNetwork.ToDrawable()).Into(target);
                        },
                            () =>
                            {
                            })).Into(target);

                    }
                    else
                    {
                        // The first callback captures target and value, so when Glide invokes it,
                        // it repeats the NetworkDefault steps for the same network on the same
                        // view.
                        GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(value.Url).Apply(new RequestOptions().CircleCrop()).Listener(new GlideRequestListener(() =>
                        {
                            target.SetBackgroundResource(Resource.Color.shape_publishernetwork_image);
                            ((GradientDrawable)target.Background.Mutate()).SetColor(value.SourceNetwork.GetSocialNetworkColor());
                            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(value.SourceNetwork.ToDrawable()).Into(target);
                        },
                            () =>
                            {
                            })).Into(target);
                    }
                }
            }
        }
    }
}
