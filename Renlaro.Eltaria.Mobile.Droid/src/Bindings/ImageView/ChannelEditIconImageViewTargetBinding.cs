/*
 * Tints a channel edit icon from a bound boolean. When the target is an ImageView and the value is
 * a bool, the fixed drawable is requested again through Glide, and then a SrcIn colour filter is
 * set from the theme: the buttons colour for true and the disabled buttons colour for false. The
 * drawable is requested again on every accepted value, and the tint is set after that request.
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
using Eltaria.Mobile.Theme;
using Renlaro.Eltaria.Mobile.Droid.Helpers;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    /// <summary>
    /// Channel edit icon, tinted as enabled or disabled. Values that are not bool leave the view
    /// untouched.
    /// </summary>
    public class ChannelEditIconImageViewTargetBinding : MvxAndroidTargetBinding
    {
        ////
        // Constructor
        ///
        public ChannelEditIconImageViewTargetBinding(object target) : base(target)
        {
        }

        ////
        // Public
        ///
        public override System.Type TargetValueType => typeof(Android.Widget.ImageView);

        ////
        // Privates
        ///

        protected override void SetValueImpl(object target, object value)
        {
            // The "as" cast yields null for any target that is not an ImageView, and the check
            // below turns that into an early return.
            var imageView = target as Android.Widget.ImageView;
            // A null or non-bool value fails the type test, so a string such as "true" is ignored
            // rather than parsed.
            if (imageView == null || !(value is bool))
            {
                return;
            }

            // Set default image
            GlideHelper.WithCurrentFragmentOrDefaultContext(imageView.Context).Load(2131231021).Into(imageView);

            // This unboxing cannot throw, because the check above has already proven the value is
            // a bool.
            var isEnabled = (bool)value;
            if (isEnabled)
            {
                // True gives the normal buttons colour.
                imageView.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(),
                    PorterDuff.Mode.SrcIn);
            }
            else
            {
                // false shows the icon in the disabled theme colour.
                imageView.SetColorFilter(ThemeService.Instance.ButtonDisabledColor.ToAndroidColor(),
                    PorterDuff.Mode.SrcIn);
            }
        }


    }
}
