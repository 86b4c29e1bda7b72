/*
 * Shows a social network's chooser icon in an ImageView. It is tinted with the theme's button
 * colour when the network is both available and connected, and with the disabled button colour
 * otherwise.
 */
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.Services.Theme;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Core.ViewModels.UserPublishing;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class UgcChooserNetworkImageViewTargetBinding : MvxAndroidTargetBinding<global::Android.Widget.ImageView, UgcChooserNetworkViewModel>
    {
        public UgcChooserNetworkImageViewTargetBinding(global::Android.Widget.ImageView target) : base(target)
        {
        }

        protected override void SetValueImpl(global::Android.Widget.ImageView target, UgcChooserNetworkViewModel value)
        {
            if(target != null && value != null)
            {
                // The drawable is derived from the view model's SocialNetwork by
                // ToUgcChooserDrawable.
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                    .Load(value.SocialNetwork.ToUgcChooserDrawable())
                    .Into(target);

                if(value.IsAvailable && value.IsConnected)
                {
                    // SetColorFilter is called here without a mode, so Android's default SrcAtop
                    // blend is used rather than the SrcIn used elsewhere.
                    target.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
                }
                else
                {
                    target.SetColorFilter(ThemeService.Instance.ButtonDisabledColor.ToAndroidColor());
                }
            }
        }
    }
}
