/*
 * Shows the Facebook network icon on the network-shape background in an ImageView.
 */
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.SocialNetwork;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class FacebookRoundedImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, string>
    {
        public FacebookRoundedImageViewTargetBinding(Android.Widget.ImageView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, string value)
        {
            // Only a null target is skipped; a null value still loads the icon.
            if (target != null)
            {
                target.SetBackgroundResource(Resource.Color.shape_publishernetwork_image);
                // The bound string is not read, so every call loads the same Facebook drawable
                // whatever the value is.
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(SocialNetworkNameSdo.facebook.ToDrawable()).Into(target);
            }
        }
    }
}
