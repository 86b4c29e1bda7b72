/*
 * Draws a circular ringed background behind a share button's icon while its
 * SocialNetworkButtonViewModel is in the ON state, and removes that background in every other
 * case.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class ReactionBackgroundImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, SocialNetworkButtonViewModel>
    {
        public ReactionBackgroundImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, SocialNetworkButtonViewModel value)
        {
            // Network is nullable, so both checks are needed before reading Value. A null button,
            // as before the data context is set, removes the background.
            if (value?.State == SocialButtonStateSdo.ON && value.Network != null)
            {
                var socialNetwork = value.Network.Value;
                // The circle is filled with the theme's popup background and stroked with the
                // colour GetSocialNetworkColor returns for the network, so each active button is
                // ringed in its own network's colour.
                target.Background = ThemeHelper.GetCircleDrawableWithStroke(ThemeService.Instance.PopupBackgroundColor.ToAndroidColor(), socialNetwork.GetSocialNetworkColor());
            }
            else
            {
                target.Background = null;
            }
        }
    }
}
