using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    /// <summary>
    /// An untyped binding: the target is cast to ImageView and the value to EltariaPostSdo, so a
    /// value of any other type throws an InvalidCastException.
    /// </summary>
    public class InlaidUscProfileImageViewTargetBinding : MvxAndroidTargetBinding
    {
        public InlaidUscProfileImageViewTargetBinding(object target) : base(target)
        {

        }

        public override Type TargetType => typeof(Android.Widget.ImageView);

        protected override void SetValueImpl(object target, object value)
        {
            var imageView = (Android.Widget.ImageView)target;
            var post = (EltariaPostSdo)value;
            if(post != null)
            {
                // Only Eltaria posts with a picture show it; every other case hides the view.
                // A picture sets it Visible again, so a recycled view that was hidden shows it.
                if (post.SocialNetwork() == SocialNetworkNameSdo.eltaria)
                {
                    if (post.AccountProfilePicture.IsNotNullOrWhiteSpace())
                    {
                        imageView.Visibility = ViewStates.Visible;
                        GlideHelper.WithCurrentFragmentOrDefaultContext(imageView.Context).Load(post.AccountProfilePicture)
                        .Apply(
                            new Bumptech.Glide.Request.RequestOptions()
                                .CircleCrop()
                                .Error(Resource.Drawable.icon_profile_pic))
                        .Into(imageView);
                    }
                    else
                    {
                        imageView.Visibility = ViewStates.Gone;
                    }
                }
                else
                {
                    imageView.Visibility = ViewStates.Gone;
                }
            }
        }
    }
}
