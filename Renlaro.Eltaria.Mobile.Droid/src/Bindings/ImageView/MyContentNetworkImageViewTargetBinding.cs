/*
 * Shows the picture for one of the user's social network content items: the item's Image URL when
 * it has one, a Facebook icon for Facebook items without one, and nothing for other networks.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.DataObject.SocialNetwork;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Common.Constants;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Ugc;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class MyContentNetworkImageViewTargetBinding : MvxAndroidTargetBinding<global::Android.Widget.ImageView, SocialNetworkContentItemViewModel>
    {
        public MyContentNetworkImageViewTargetBinding(global::Android.Widget.ImageView target) : base(target)
        {
        }

        /// <summary>
        /// Null views and items are skipped. Otherwise any pending Glide load is cleared first, so
        /// the view does not show an earlier item's picture.
        /// </summary>
        protected override void SetValueImpl(global::Android.Widget.ImageView target, SocialNetworkContentItemViewModel value)
        {
            if(target != null && value != null)
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);
                if (value.Image.IsNotNullOrWhiteSpace())
                {
                    GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(value.Image).Into(target);
                }
                else
                {
                    // Without an Image, only facebook items get an icon; any other network leaves
                    // the view empty.
                    GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);
                    if (value.TargetNetwork == SocialNetworkNameSdo.facebook)
                    {
                        GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                        .Load("facebook_facette_on_70dp".ToDrawableResourceId())
                        .Into(target);
                    }
                }
            }
        }
    }
}
