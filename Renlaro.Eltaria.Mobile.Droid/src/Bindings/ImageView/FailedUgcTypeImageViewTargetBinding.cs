/*
 * Maps a nullable publish type to its icon. When the target exists and a type is present, the
 * current drawable is cleared, one of three icons is chosen by type, and the buttons colour from
 * the theme is set as a SrcIn filter. A null type leaves the view exactly as it was, including any
 * earlier icon and tint.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Boolean = Java.Lang.Boolean;
using Renlaro.Eltaria.UI.UIAbstractions;
using Renlaro.eltaria.Mobile.Common.Extensions;
using Renlaro.Eltaria.Mobile.Utils;
using Renlaro.eltaria.Mobile.Services;
using Renlaro.eltaria.Mobile.UI.Extensions;
using Renlaro.eltaria.UI.UIElements.Clients;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Bonusly;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.User;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Logging;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.ViewModels.Messenger;
using Uri = Android.Net.Uri;
using Eltaria.DataObject.Subscriptions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using static Android.Graphics.Paint;
using Eltaria.Mobile.Theme;
using static Android.Resource;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    /// <summary>
    /// Icon for the type of a post that failed to publish, tinted with the buttons colour.
    /// </summary>
    public class FailedUgcTypeImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, UgcPublishType?>
    {
        ////
        // Constructor
        ///
        public FailedUgcTypeImageViewTargetBinding(Android.Widget.ImageView target) : base(target)
        {
        }

        ////
        // Privates
        ///

        protected override void SetValueImpl(Android.Widget.ImageView target, UgcPublishType? value)
        {
            // With no type, nothing is cleared, so the icon from an earlier value stays visible.
            if (target != null && value.HasValue)
            {
                // Reset
                target.SetImageDrawable(null);

                // The switch compares the nullable value with each enum constant. A type not
                // listed here matches no case, so the view stays empty after the reset.
                switch (value)
                {
                    // Each case sets a single drawable by resource id and then breaks, so at most
                    // one icon is set for each value.
                    case UgcPublishType.media: target.SetImageResource(2131231260);
                        break;
                    case UgcPublishType.quickpoll: target.SetImageResource(2131231455);
                        break;
                    case UgcPublishType.idea: target.SetImageResource(2131231128);
                        break;
                }



                // The tint is applied even when no icon was set, which is harmless on an empty
                // view.
                target.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(),
                    PorterDuff.Mode.SrcIn);
            }
        }
    }
}
